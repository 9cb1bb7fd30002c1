namespace DoceFinance.ViewHelpers
{
    /// <summary>
    /// Runs the operations of one view model one at a time. Its service holds one database context,
    /// which takes one operation at a time, and its page reloads on appearing, which also happens
    /// while an operation of the view model is running (a popup closing shows the page again).
    /// </summary>
    public class OperacaoExclusiva
    {
        private readonly SemaphoreSlim _semaforo = new(1, 1);

        /// <summary>
        /// Waits until no other operation runs; disposing the result lets the next one start.
        /// </summary>
        public async Task<IDisposable> AguardarAsync()
        {
            await _semaforo.WaitAsync();
            return new Liberacao(_semaforo);
        }

        private sealed class Liberacao(SemaphoreSlim semaforo) : IDisposable
        {
            public void Dispose() => semaforo.Release();
        }
    }
}
