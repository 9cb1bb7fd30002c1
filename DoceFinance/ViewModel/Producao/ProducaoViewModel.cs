/*
 * Drives the production forecast screen. It loads the recipe list and the current user's company
 * ID, lets the user pick a recipe and a quantity, and sends PrevisaoDTO to the forecast service.
 * PrevisaoDTO is the shared request object: selection writes its recipe, the Quantidade hook
 * writes its quantity, and the user loader writes its company. Every applied forecast passes
 * through AtualizarResultado, which replaces ResultadoDTO and raises change notices for the
 * computed text properties that read it. ReceitaID gates forecasting; only a successful recipe
 * selection sets it, and refresh and clear empty it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance.Pages.Dashboard.Producao;
using DoceFinance.ViewModel.Login;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Previsao;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.Usuario;
using DoceFinance_Service.IService;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Producao
{
    public partial class ProducaoViewModel : ObservableObject
    {
        #region Propriedades Observáveis
        /// <summary>
        /// Bound input quantity. Each change to a different value runs OnQuantidadeChanged, which
        /// copies it into PrevisaoDTO.
        /// </summary>
        [ObservableProperty]
        private decimal _quantidade = 1m;

        [ObservableProperty]
        private PrevisaoDTO _previsaoDTO = new();

        [ObservableProperty]
        private ObservableCollection<DetalheReceitaDTO> _listaReceitas = new();

        /// <summary>
        /// Replaced as a whole instance rather than edited in place, so the generated setter raises
        /// the change notice.
        /// </summary>
        [ObservableProperty]
        private ResultadoPrevisaoDTO _resultadoDTO = new();

        /// <summary>
        /// Shared by the initial load, forecasting and recipe selection; refresh uses IsRefreshing
        /// instead.
        /// </summary>
        [ObservableProperty]
        private bool _isLoading;

        [ObservableProperty]
        private bool _isRefreshing;

        [ObservableProperty]
        private DetalheReceitaDTO? _receitaSelecionada;

        // Propriedades para controlar a UI
        [ObservableProperty]
        private bool _temResultadoPrevisao;

        /// <summary>
        /// True only after SelecionarReceitaAsync loads a recipe; refresh and clear set it back to
        /// false.
        /// </summary>
        [ObservableProperty]
        private bool _podePreverProducao;
        #endregion

        #region Campos Privados
        /// <summary>
        /// Guid.Empty means no recipe is chosen; PreverProducaoAsync and AlterarQuantidadeAsync
        /// check it before calling the forecast service.
        /// </summary>
        private Guid ReceitaID;

        private readonly ILoginService _loginService;
        private readonly IReceitaService _receitaService;
        private readonly IPrevisaoService _previsaoService;
        private readonly CacheServiceHelper _cacheServiceHelper;
        #endregion

        #region Construtor
        public ProducaoViewModel(
            ILoginService loginService,
            IReceitaService receitaService,
            IPrevisaoService previsaoService,
            CacheServiceHelper cacheServiceHelper)
        {
            _loginService = loginService;
            _receitaService = receitaService;
            _previsaoService = previsaoService;
            _cacheServiceHelper = cacheServiceHelper;

            // Not awaited: the constructor continues as soon as the loader reaches its first
            // await, so the next line runs before the recipes arrive.
            CarregarDadosPrevisaoAsync();
            PrevisaoDTO.Quantidade = 1m;
        }
        #endregion

        #region Carregamento de Dados
        /// <summary>
        /// Loads the recipe list, then the company ID into PrevisaoDTO. Any exception is shown in
        /// an error popup, and IsLoading is cleared in every case.
        /// </summary>
        private async void CarregarDadosPrevisaoAsync()
        {
            try
            {
                IsLoading = true;
                await Task.Delay(200);

                var responseReceita = await _receitaService.ListarReceitasAsync();
                // A null response or null Data keeps the current list instead of clearing it.
                if (responseReceita?.Data != null)
                {
                    ListaReceitas.Clear();
                    foreach (var receita in responseReceita.Data)
                    {
                        ListaReceitas.Add(receita);
                    }
                }

                // Carregar dados do usuário atual
                await CarregarDadosUsuarioAsync();
            }
            catch (Exception ex)
            {
                await PopupService.ShowErrorAsync("Erro", $"Erro ao carregar dados: {ex.Message}");
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Pull-to-refresh handler: drops the selection and result, then reloads the recipes.
        /// Unlike LimparResultados, it keeps the quantity.
        /// </summary>
        [RelayCommand]
        private async Task RefreshAsync()
        {
            try
            {
                IsRefreshing = true;

                // Resetar estado
                ResultadoDTO = new();
                ReceitaSelecionada = null;
                ReceitaID = Guid.Empty;
                TemResultadoPrevisao = false;
                PodePreverProducao = false;

                // Recarregar receitas
                var response = await _receitaService.ListarReceitasAsync();
                if (response?.Data != null)
                {
                    ListaReceitas.Clear();
                    foreach (var receita in response.Data)
                    {
                        ListaReceitas.Add(receita);
                    }
                }

                // Notificar propriedades calculadas
                OnPropertyChanged(nameof(StatusPrevisaoTexto));
                OnPropertyChanged(nameof(StatusPrevisaoCor));
                OnPropertyChanged(nameof(QuantidadeMaximaTexto));
                OnPropertyChanged(nameof(PercentagemTexto));
                OnPropertyChanged(nameof(ResumoIngredientes));
            }
            catch (Exception ex)
            {
                await PopupService.ShowErrorAsync("Erro", $"Erro ao atualizar: {ex.Message}");
            }
            finally
            {
                IsRefreshing = false;
            }
        }
        #endregion

        #region Carregamento de Dados Detalhados
        /// <summary>
        /// Sets PrevisaoDTO.EmpresaID from the cached user while the "usuario" entry has not
        /// expired. Otherwise it asks the login service and, on success with company data, caches
        /// the user for one day. A cached entry without company data leaves EmpresaID unchanged,
        /// and a swallowed exception has the same result.
        /// </summary>
        private async Task CarregarDadosUsuarioAsync()
        {
            try
            {
                if (!_cacheServiceHelper.IsExpired("usuario"))
                {
                    var usuarioCached = _cacheServiceHelper.Get<DetalheUsuarioDTO>("usuario");
                    if (usuarioCached?.DetalheEmpresaDTO != null)
                    {
                        PrevisaoDTO.EmpresaID = usuarioCached.DetalheEmpresaDTO.EmpresaID;
                        return;
                    }
                }
                else
                {
                    var usuarioLogado = await _loginService.PegarUsuarioLogado();
                    if (usuarioLogado?.IsSucesso == true && usuarioLogado.Data?.DetalheEmpresaDTO != null)
                    {
                        PrevisaoDTO.EmpresaID = usuarioLogado.Data.DetalheEmpresaDTO.EmpresaID;
                        _cacheServiceHelper.Save("usuario", usuarioLogado.Data, TimeSpan.FromDays(1));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Métodos de Previsão
        /// <summary>
        /// Explicit forecast command. The two guards stop before any service call when no recipe is
        /// chosen or the quantity is zero or negative.
        /// </summary>
        [RelayCommand]
        private async Task PreverProducaoAsync()
        {
            if (ReceitaID == Guid.Empty)
            {
                await PopupService.ShowWarningAsync("Aviso", "Selecione uma receita primeiro.");
                return;
            }

            if (PrevisaoDTO.Quantidade <= 0)
            {
                await PopupService.ShowWarningAsync("Aviso", "Informe uma quantidade maior que zero.");
                return;
            }

            try
            {
                IsLoading = true;

                var resultado = await _previsaoService.PreverCustosAsync(PrevisaoDTO);

                // Success needs both IsSucesso and Data; otherwise the service's Mensagem, or a
                // fallback text, goes to an error popup. On success the popup kind follows
                // EstadoStock: Suficiente gives success, Parcial a warning, anything else an
                // error.
                if (resultado?.IsSucesso == true && resultado.Data != null)
                {
                    // Atualizar dados da previsão
                    AtualizarResultado(resultado.Data);

                    // Mensagem personalizada baseada no resultado
                    var mensagem = resultado.Data.EstadoStock switch
                    {
                        "Suficiente" => $"Produção possível! Você pode produzir {resultado.Data.QuantidadeMaximaProduzivel:N0} unidades.",
                        "Parcial" => $"Produção parcial possível. Máximo: {resultado.Data.QuantidadeMaximaProduzivel:N0} unidades ({resultado.Data.PercentagemPrevisao:N1}%).",
                        "Insuficiente" => "Stock insuficiente para a produção solicitada.",
                        _ => "Previsão calculada com sucesso."
                    };

                    // Mostrar alerta com resultado
                    if (resultado.Data.EstadoStock == "Suficiente")
                    {
                        await PopupService.ShowSuccessAsync("Sucesso", mensagem);
                    }
                    else if (resultado.Data.EstadoStock == "Parcial")
                    {
                        await PopupService.ShowWarningAsync("Atenção", mensagem);
                    }
                    else
                    {
                        await PopupService.ShowErrorAsync("Alerta", mensagem);
                    }
                }
                else
                {
                    await PopupService.ShowErrorAsync("Erro", resultado?.Mensagem ?? "Erro desconhecido ao calcular previsão.");
                }
            }
            catch (Exception ex)
            {
                await PopupService.ShowErrorAsync("Erro", $"Erro ao prever produção: {ex.Message}");
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the full recipe by ID before selecting it, so PrevisaoDTO carries the detailed
        /// recipe. A failed load shows a warning and keeps the previous selection.
        /// </summary>
        [RelayCommand]
        private async Task SelecionarReceitaAsync(DetalheReceitaDTO receitaDTO)
        {
            if (receitaDTO == null) return;

            try
            {
                IsLoading = true;
                await Task.Delay(100);

                var receitaDetalhe = await _receitaService.ObterReceitaAsync(receitaDTO.ReceitaID);
                if (receitaDetalhe?.Data == null)
                {
                    await PopupService.ShowWarningAsync("Aviso", receitaDetalhe?.Mensagem ?? "Erro ao carregar receita.");
                    return;
                }

                this.ReceitaID = receitaDetalhe.Data.ReceitaID;
                this.ReceitaSelecionada = receitaDetalhe.Data;
                PrevisaoDTO.DetalheReceitaDTO = receitaDetalhe.Data;

                PodePreverProducao = true;

                // Prever automaticamente se já tiver quantidade
                if (PrevisaoDTO.Quantidade > 0)
                {
                    // The automatic forecast after selection shows no popup. A response without
                    // Data is ignored, and the previous result stays.
                    var resultado = await _previsaoService.PreverCustosAsync(PrevisaoDTO);
                    if (resultado?.Data != null)
                    {
                        AtualizarResultado(resultado.Data);
                    }
                }
            }
            catch (Exception ex)
            {
                await PopupService.ShowErrorAsync("Erro", $"Erro ao selecionar receita: {ex.Message}");
            }
            finally
            {
                IsLoading = false;
            }
        }
        #endregion

        #region Métodos Auxiliares
        /// <summary>
        /// Generated hook of the Quantidade property; it fires only after the value actually
        /// changes.
        /// </summary>
        partial void OnQuantidadeChanged(decimal value)
        {
            AlterarQuantidadeAsync();
        }

        /// <summary>
        /// Runs without being awaited by the setter. It re-forecasts only when a recipe is chosen
        /// and the quantity is positive. For example, typing 5 then 6 sends two requests; if the
        /// answer for 5 arrives after Quantidade became 6, the comparison with the captured 5 drops
        /// it.
        /// </summary>
        private async void AlterarQuantidadeAsync()
        {
            PrevisaoDTO.Quantidade = Quantidade;

            if (ReceitaID != Guid.Empty && PrevisaoDTO.Quantidade > 0)
            {
                try
                {
                    // A response for a quantity changed since is left for the newer one.
                    var quantidade = PrevisaoDTO.Quantidade;
                    var resultado = await _previsaoService.PreverCustosAsync(PrevisaoDTO);
                    if (resultado?.Data != null && quantidade == Quantidade)
                    {
                        AtualizarResultado(resultado.Data);
                    }
                }
                catch (Exception)
                {
                    // Silenciar erro para não poluir UI
                }
            }
        }

        /// <summary>
        /// Copies the result into a fresh ResultadoPrevisaoDTO so the ResultadoDTO setter raises
        /// its change notice. A null detail list is replaced with an empty one.
        /// </summary>
        private void AtualizarResultado(ResultadoPrevisaoDTO data)
        {
            if (data == null) return;

            ResultadoDTO = new ResultadoPrevisaoDTO
            {
                EstadoStock = data.EstadoStock,
                PercentagemPrevisao = data.PercentagemPrevisao,
                QuantidadeSolicitada = data.QuantidadeSolicitada,
                QuantidadeMaximaProduzivel = data.QuantidadeMaximaProduzivel,
                TemStockSuficiente = data.TemStockSuficiente,
                CustoTotalEstimado = data.CustoTotalEstimado,
                DataPrevisao = data.DataPrevisao,
                DetalhePrevisaoProducoes = data.DetalhePrevisaoProducoes ?? new List<DetalhePrevisaoProducaoDTO>()
            };

            // The only place that sets this to true, so it turns on with the first applied
            // forecast.
            TemResultadoPrevisao = true;

            // Notificar mudanças nas propriedades calculadas
            OnPropertyChanged(nameof(StatusPrevisaoTexto));
            OnPropertyChanged(nameof(StatusPrevisaoCor));
            OnPropertyChanged(nameof(QuantidadeMaximaTexto));
            OnPropertyChanged(nameof(PercentagemTexto));
            OnPropertyChanged(nameof(ResumoIngredientes));
        }

        /// <summary>
        /// Resets the screen to its starting state. ReceitaID is cleared before the quantity, so if
        /// resetting to 1 fires OnQuantidadeChanged, the forecast branch is skipped.
        /// </summary>
        [RelayCommand]
        private void LimparResultados()
        {
            ResultadoDTO = new();
            ReceitaSelecionada = null;
            ReceitaID = Guid.Empty;
            TemResultadoPrevisao = false;
            PodePreverProducao = false;
            // The shown quantity and the DTO quantity both go back to one.
            Quantidade = PrevisaoDTO.Quantidade = 1m;

            // The computed properties below are plain getters, so these notices are what make the
            // bound UI reread them; RefreshAsync and AtualizarResultado raise the same five.
            OnPropertyChanged(nameof(StatusPrevisaoTexto));
            OnPropertyChanged(nameof(StatusPrevisaoCor));
            OnPropertyChanged(nameof(QuantidadeMaximaTexto));
            OnPropertyChanged(nameof(PercentagemTexto));
            OnPropertyChanged(nameof(ResumoIngredientes));
        }
        #endregion

        #region Propriedades Calculadas
        /// <summary>
        /// Any state other than the three known strings, including a null result or null state,
        /// falls to the waiting text.
        /// </summary>
        public string StatusPrevisaoTexto
        {
            get
            {
                return ResultadoDTO?.EstadoStock switch
                {
                    "Suficiente" => "✅ Produção Possível",
                    "Parcial" => "⚠\uFE0F Produção Parcial",
                    "Insuficiente" => "❌ Stock Insuficiente",
                    _ => "📊 Aguardando Análise"
                };
            }
        }

        public string StatusPrevisaoCor
        {
            get
            {
                return ResultadoDTO?.EstadoStock switch
                {
                    "Suficiente" => "#059669", // Verde
                    "Parcial" => "#D97706",    // Laranja
                    "Insuficiente" => "#DC2626", // Vermelho
                    _ => "#64748B"             // Cinza
                };
            }
        }

        /// <summary>
        /// The lifted comparison is false for a null result, so null, zero or negative all give "0
        /// unidades". A value of 1234 shows with the culture's group separator under N0, e.g.
        /// "1,234 unidades".
        /// </summary>
        public string QuantidadeMaximaTexto
        {
            get
            {
                return ResultadoDTO?.QuantidadeMaximaProduzivel > 0
                    ? $"{ResultadoDTO.QuantidadeMaximaProduzivel:N0} unidades"
                    : "0 unidades";
            }
        }

        /// <summary>
        /// Same pattern with one decimal: 62.5 shows as "62.5%" with the culture's decimal
        /// separator, while null, zero or negative show "0%".
        /// </summary>
        public string PercentagemTexto
        {
            get
            {
                return ResultadoDTO?.PercentagemPrevisao > 0
                    ? $"{ResultadoDTO.PercentagemPrevisao:N1}%"
                    : "0%";
            }
        }

        /// <summary>
        /// The counts come from the result's own members. The text appears only when the detail
        /// list has items, e.g. "3/5 ingredientes suficientes".
        /// </summary>
        public string ResumoIngredientes
        {
            get
            {
                if (ResultadoDTO?.DetalhePrevisaoProducoes?.Count > 0)
                {
                    return $"{ResultadoDTO.IngredientesSuficientes}/{ResultadoDTO.TotalIngredientes} ingredientes suficientes";
                }
                return "Nenhum ingrediente analisado";
            }
        }
        #endregion
    }
}
