namespace DoceFinance_Domain.Shared
{
    /// <summary>
    /// The store operations every repository shares; they stage changes that the unit of work saves.
    /// </summary>
    public interface IShareInterface<T> where T : Tb_BaseModel
    {
        void AtualizarDadosAsync(T model);
        void ExcluirDados(T model);
        void ExcluirLoteDados(IEnumerable<T> models);
        Task<List<T>> Listar();
        Task SalvarDadosAsync(T model);
    }
}
