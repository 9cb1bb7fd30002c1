/*
 * Backs the user profile screen. It loads the logged-in user's details from the "usuario" cache
 * entry or from the login service, then fills the editable DTOs and the separate finance fields.
 * Total hours and hourly value are recomputed whenever days, hours per day, weeks or salary
 * change. Before an update, MapperModel copies the finance fields and lowercased emails into the
 * DTOs, then validation runs; on success the returned data replaces the DTOs and is cached for a
 * day. Deleting the account clears the cache and replaces the root page with a new MainPage.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance.ViewModel.Login;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.DTOs.UsuarioFinanca;
using DoceFinance_Service.Helpers;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;

namespace DoceFinance.ViewModel.Usuario
{
    public partial class UsuarioPerfilViewModel : ObservableObject
    {
        #region Campos privados

        private readonly ILoginService _loginService;
        private readonly LoginViewModel _loginViewModel;       
        private readonly IUsuarioService _usuarioService;
        private readonly CacheServiceHelper _cacheServiceHelper;
        /// <summary>
        /// Used for initials, the first-and-last-name display and lowercasing emails.
        /// </summary>
        private UtilitarioHelper helper = new();

        #endregion

        #region Campos Observaveis

        /// <summary>
        /// The three DTOs are replaced with new instances after a load, a refresh or a successful
        /// update, not edited in place.
        /// </summary>
        [ObservableProperty]
        public AtualizarUsuarioDTO _atualizarUsuarioDTO = new();

        [ObservableProperty]
        public AtualizarEmpresaDTO _atualizarEmpresaDTO = new();

        [ObservableProperty]
        public AtualizarUsuarioFinancaDTO _atualizarUsuarioFinancaDTO = new();

        [ObservableProperty]
        public bool _isLoading;

        [ObservableProperty]
        public bool _isRefreshing;

        [ObservableProperty]
        public string _letrasIniciais = string.Empty;

        [ObservableProperty]
        public string _nomePerfil = string.Empty;

        /// <summary>
        /// These finance values are copied into AtualizarUsuarioFinancaDTO only by MapperModel, so
        /// anything written to that DTO's matching fields before then is overwritten.
        /// </summary>
        [ObservableProperty]
        private int _diasDeTrabalho;

        [ObservableProperty]
        private int _horasPorDia;

        [ObservableProperty]
        private int _numeroDeSemanas;

        [ObservableProperty]
        private decimal _salarioMensal;

        /// <summary>
        /// TotalDeHoras and ValorPorHora are derived by Atualizar and have no change hook of their
        /// own.
        /// </summary>
        [ObservableProperty]
        private int _totalDeHoras;

        [ObservableProperty]
        private bool _usaMargemLucro;

        [ObservableProperty]
        private decimal _valorPorHora;

        #endregion

        #region Cosntrutor
        public UsuarioPerfilViewModel(
            IUsuarioService usuarioService,
            ILoginService loginService,           
            LoginViewModel loginViewModel,           
            CacheServiceHelper cacheServiceHelper
            )
        {
            _usuarioService = usuarioService;
            _loginService = loginService;         
            _loginViewModel = loginViewModel;            
            _cacheServiceHelper = cacheServiceHelper;

            // Not awaited, so the constructor returns while loading continues. IsLoading becomes
            // true before the first await, and the method catches its own exceptions and shows
            // them in a popup.
            CarregarDadosUsuarioAsync();
        }
        #endregion

        #region Comandos

        [RelayCommand]
        private async Task AtualizarUsuarioAsync()
        {
            IsLoading = true;
            await Task.Delay(500);

            // Must run before ValidateModel so the validators see lowercased emails and the
            // current finance values.
            MapperModel();

            if (!await ValidateModel())
            {
                IsLoading = false;
                return;
            }

            // Repeats the link MapperModel already made, just before the DTO is sent.
            AtualizarUsuarioDTO.EmpresaDTO = AtualizarEmpresaDTO;
            var result = await _usuarioService.AtualizarUsuarioAsync(AtualizarUsuarioDTO);
            if (result.IsSucesso)
            {
                await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem);
                // Only the DTOs are replaced here; LetrasIniciais, NomePerfil and the separate
                // finance fields keep their current values.
                AtualizarUsuarioDTO = UsuarioMapper.MapToAtualizarUsuario(result.Data);
                AtualizarUsuarioFinancaDTO = UsuarioMapper.MapToAtualizarFinanca(result.Data.UsuarioFinancaDTO);
                AtualizarEmpresaDTO = UsuarioMapper.MapToAtualizarEmpresa(result.Data.DetalheEmpresaDTO);
                                
                // Cached for one day, whereas data fetched on load or refresh is cached for one
                // minute.
                _cacheServiceHelper.Save("usuario", result.Data, TimeSpan.FromDays(1));
            }
            else
            {
                await PopupService.ShowErrorAsync("Falha", result.Mensagem);
            }

            IsLoading = false;
        }

        [RelayCommand]
        private async Task RecarregarPerfilAsync()
        {
            try
            {
                IsRefreshing = true;

                await Task.Delay(200);

                // The cached entry is used only when it exists and has not expired; otherwise the
                // user is fetched again and cached for one minute.
                var detalhe = _cacheServiceHelper.Get<DetalheUsuarioDTO>("usuario");

                DetalheUsuarioDTO dto;
                if (detalhe != null && !_cacheServiceHelper.IsExpired("usuario"))
                {
                    dto = detalhe;
                }
                else
                {
                    var result = await _loginService.PegarUsuarioLogado();
                    if (result is null || result.Data is null)
                    {
                        // A null result falls back to a generic message; the early return still
                        // passes through the finally block.
                        await PopupService.ShowErrorAsync("Falha", result?.Mensagem ?? "Erro inesperado");
                        return;
                    }
                    dto = result.Data;                  
                    _cacheServiceHelper.Save("usuario", dto, TimeSpan.FromMinutes(1));
                }
                // Unlike CarregarDadosUsuarioAsync, a refresh leaves the separate finance fields
                // unchanged and only rebuilds the name display and the DTOs.
                LetrasIniciais = helper.PegarLetrasIniciais(dto.Nome);
                NomePerfil = helper.PegarPrimeiroEUltimoNome(dto.Nome);
                AtualizarUsuarioDTO = UsuarioMapper.MapToAtualizarUsuario(dto);
                AtualizarUsuarioFinancaDTO = UsuarioMapper.MapToAtualizarFinanca(dto.UsuarioFinancaDTO);
                AtualizarEmpresaDTO = UsuarioMapper.MapToAtualizarEmpresa(dto.DetalheEmpresaDTO);
            }
            catch (Exception ex)
            {
                await PopupService.ShowErrorAsync("Erro", ex.Message);             
            }
            finally
            {
                // Both flags are cleared on every exit, including the early return and a caught
                // exception.
                IsLoading = false;
                IsRefreshing = false;
            }
        }

        [RelayCommand]
        private async Task ApagarContaUsuarioAsync()
        {           
            // Nothing happens if the user declines.
            var isConfirm = await PopupService.ShowConfirmationWithResultAsync(
                "Confirmação Necessária",
                "Ao excluir sua conta, todos os seus dados serão removidos. Tem certeza de que deseja continuar?", "Sim", "Não");                    

            if(isConfirm)
            {
                IsLoading = true;
                await Task.Delay(500);

                // Uses the UsuarioID from the currently loaded DTO, so this depends on a load or
                // refresh having filled it.
                var result = await _usuarioService.ExcluirUsuarioAsync(AtualizarUsuarioDTO.UsuarioID);
                if (result.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem);
                    // Clearing the cache makes the next load fetch from the service instead of
                    // reusing the deleted user.
                    _cacheServiceHelper.Remove("usuario");
                    Application.Current.MainPage = new NavigationPage(new MainPage(_loginViewModel));

                }
                else
                {
                    await PopupService.ShowErrorAsync("Falha", result.Mensagem);                    
                }

                IsLoading = false;
            }
        }
        #endregion

        #region Metodos Auxiliares

        /// <summary>
        /// Stops at the first failing validator, so finance errors appear only after the user DTO
        /// passes. The finance DTO is checked only when UsaMargemLucro is on.
        /// </summary>
        private async Task<bool> ValidateModel()
        {
            var validator = new AtualizarUsuarioValidator();
            var result = await validator.ValidateAsync(AtualizarUsuarioDTO);

            if (!result.IsValid)
            {
                // Errors are grouped by property into one HTML message for the popup.
                var mensagem = ValidationHtmlFormatter.ToHtmlGroupedByProperty<AtualizarUsuarioValidator>(result);
                await PopupService.ShowErrorAsync("Validação Necessária", mensagem, "OK", null, true);               
                return false;
            }
            if (UsaMargemLucro)
            {
                var validatorFinanca = new AtualizarUsuarioFinancaDTOValidator();
                var resultFinanca = await validatorFinanca.ValidateAsync(AtualizarUsuarioFinancaDTO);

                if (!resultFinanca.IsValid)
                {
                    var mensagem = ValidationHtmlFormatter.ToHtmlGroupedByProperty<AtualizarUsuarioFinancaDTOValidator>(resultFinanca);
                    await PopupService.ShowErrorAsync("Validação Necessária", mensagem, "OK", null, true);                   
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Lowercases both emails and pushes the finance fields into AtualizarUsuarioFinancaDTO,
        /// which is then attached to the user DTO along with the company DTO.
        /// </summary>
        private void MapperModel()
        {
            AtualizarUsuarioDTO.EmpresaDTO = AtualizarEmpresaDTO;
            AtualizarEmpresaDTO.EmailEmpresa = helper.ConverterEmailEmMinuscula(AtualizarEmpresaDTO.EmailEmpresa);
            AtualizarUsuarioDTO.EmailUsuario = helper.ConverterEmailEmMinuscula(AtualizarUsuarioDTO.EmailUsuario);
            AtualizarUsuarioFinancaDTO.UsaMargemLucro = UsaMargemLucro;
            AtualizarUsuarioFinancaDTO.SalarioMensal = SalarioMensal;
            AtualizarUsuarioFinancaDTO.ValorPorHora = ValorPorHora;
            AtualizarUsuarioFinancaDTO.HorasPorDia = HorasPorDia;
            AtualizarUsuarioFinancaDTO.DiasDeTrabalho = DiasDeTrabalho;
            AtualizarUsuarioFinancaDTO.NumeroDeSemanas = NumeroDeSemanas;
            AtualizarUsuarioFinancaDTO.TotalDeHoras = TotalDeHoras;
            AtualizarUsuarioDTO.UsuarioFinancaDTO = AtualizarUsuarioFinancaDTO;
        }

        /// <summary>
        /// Reads from the same cache-or-service source as RecarregarPerfilAsync, but also fills the
        /// separate finance fields.
        /// </summary>
        private async Task CarregarDadosUsuarioAsync()
        {
            try
            {
                IsLoading = true;

                await Task.Delay(200);

                var detalhe = _cacheServiceHelper.Get<DetalheUsuarioDTO>("usuario");

                DetalheUsuarioDTO dto;
                if (detalhe != null && !_cacheServiceHelper.IsExpired("usuario"))
                {
                    dto = detalhe;
                }
                else
                {
                    var result = await _loginService.PegarUsuarioLogado();
                    if (result is null || result.Data is null)
                    {
                        await PopupService.ShowErrorAsync("Falha", result?.Mensagem ?? "Erro inesperado");
                        return;
                    }
                    dto = result.Data;                  
                    _cacheServiceHelper.Save("usuario", dto, TimeSpan.FromMinutes(1));
                }

                // Setting HorasPorDia, DiasDeTrabalho and SalarioMensal each triggers Atualizar.
                // If NumeroDeSemanas then changes value, its recompute overwrites the TotalDeHoras
                // and ValorPorHora just copied from the cache or service.
                HorasPorDia = dto.UsuarioFinancaDTO.HorasPorDia;
                DiasDeTrabalho = dto.UsuarioFinancaDTO.DiasDeTrabalho;
                SalarioMensal = dto.UsuarioFinancaDTO.SalarioMensal;
                TotalDeHoras = dto.UsuarioFinancaDTO.TotalDeHoras;
                ValorPorHora = dto.UsuarioFinancaDTO.ValorPorHora;
                UsaMargemLucro = dto.UsuarioFinancaDTO.UsaMargemLucro;
                NumeroDeSemanas = dto.UsuarioFinancaDTO.NumeroDeSemanas;
                LetrasIniciais = helper.PegarLetrasIniciais(dto.Nome);
                NomePerfil = helper.PegarPrimeiroEUltimoNome(dto.Nome);
                // Assigning a new finance DTO triggers OnAtualizarUsuarioFinancaDTOChanged, which
                // recomputes that DTO's own totals.
                AtualizarUsuarioDTO = UsuarioMapper.MapToAtualizarUsuario(dto);
                AtualizarUsuarioFinancaDTO = UsuarioMapper.MapToAtualizarFinanca(dto.UsuarioFinancaDTO);
                AtualizarEmpresaDTO = UsuarioMapper.MapToAtualizarEmpresa(dto.DetalheEmpresaDTO);
            }
            catch (Exception ex)
            {
                await PopupService.ShowErrorAsync("Erro", ex.Message);               
            }
            finally
            { 
                IsLoading = false; 
            }
        }

        /// <summary>
        /// Applies the same formula as Atualizar directly to the DTO's fields. For example, 5 days
        /// × 8 hours × 4 weeks gives 160 hours, and a salary of 3200 gives 20 per hour. A total of
        /// zero or less gives 0 instead of dividing.
        /// </summary>
        partial void OnAtualizarUsuarioFinancaDTOChanged(AtualizarUsuarioFinancaDTO value)
        {
            // Atualiza automaticamente as propriedades quando o DTO mudar
            value.TotalDeHoras = value.DiasDeTrabalho * value.HorasPorDia * value.NumeroDeSemanas;
            value.ValorPorHora = value.TotalDeHoras > 0
                ? value.SalarioMensal / value.TotalDeHoras
                : 0;
        }       

        /// <summary>
        /// Each of the four inputs triggers a recompute; setting TotalDeHoras or ValorPorHora
        /// directly does not.
        /// </summary>
        partial void OnDiasDeTrabalhoChanged(int value) => Atualizar();
        partial void OnHorasPorDiaChanged(int value) => Atualizar();
        partial void OnNumeroDeSemanasChanged(int value) => Atualizar();
        partial void OnSalarioMensalChanged(decimal value) => Atualizar();

        /// <summary>
        /// The hour total is an integer product and the division is in decimal. For example, 5 × 8
        /// × 4 = 160, and a salary of 4000 gives 25 per hour. Any zero input, or a negative
        /// product, sets ValorPorHora to 0.
        /// </summary>
        private void Atualizar()
        {
            TotalDeHoras = DiasDeTrabalho * HorasPorDia * NumeroDeSemanas;
            ValorPorHora = TotalDeHoras > 0
                ? SalarioMensal / TotalDeHoras
                : 0;
        }


        #endregion

    }
}
