/*
 * Holds the licence list, its active and expired counts, and a text-filtered copy that the view
 * displays. Initial loading and refreshing each fetch the list from the licence service while
 * holding the shared _operacao guard for the whole method. Each then rebuilds DetalheLicencaDTO,
 * recounts the licences and reapplies the filter. A PropertyChanged handler reruns the filter
 * whenever the filter text or the whole collection is replaced, so clearing the text restores the
 * full list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance.ViewHelpers;
using DoceFinance_Service.DTOs.Licenca;
using DoceFinance_Service.IService;
using Microsoft.Maui.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Licenca
{
    public partial class LicencaListaViewModel : ObservableObject
    {
        [ObservableProperty]
        private int _totalItens;

        [ObservableProperty]
        private bool _loading;

        [ObservableProperty]
        public int _licencasAtivas;

        [ObservableProperty]
        public int _licencasExpiradas;

        [ObservableProperty] private bool _isRefreshing;

        private readonly ILicencaService _licencaService;
        /// <summary>
        /// Shared by CarregarLicencasAsync and RecarregarLicencasAsync; each keeps the disposable
        /// it gets from AguardarAsync until the method exits.
        /// </summary>
        private readonly OperacaoExclusiva _operacao = new();

        [ObservableProperty]
        public ObservableCollection<DetalheLicencaDTO> _detalheLicencaDTO = new();

        [ObservableProperty]
        private string _textoFiltro = string.Empty;

        /// <summary>
        /// Always replaced by a new collection rather than edited, so each filter run raises a
        /// property change.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<DetalheLicencaDTO> _detalheLicencaDTOFiltrados = new();


        public LicencaListaViewModel(ILicencaService licencaService)
        {

            _licencaService = licencaService;

            // Quando DetalheLicencaDTO muda → reaplicar filtro
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(TextoFiltro) ||
                    e.PropertyName == nameof(DetalheLicencaDTO))
                {
                    AplicarFiltro();
                }
            };
        }

        public async Task CarregarLicencasAsync()
        {
            using var vez = await _operacao.AguardarAsync();
            Loading = true;
            await Task.Delay(200);

            var dados = await _licencaService.PegarListaAsync();

            // When the service returns no data, the previous list and counts stay as they were and
            // only the filter is rerun.
            if (dados.Data is not null)
            {
                // Assigning the new collection fires the handler, which filters a still-empty
                // list. The later Add calls raise no property change, which is why AplicarFiltro
                // runs again after the loop.
                DetalheLicencaDTO = new ObservableCollection<DetalheLicencaDTO>();
                TotalItens = dados.Data.Count();
                // With 5 licences, where EstadoLicenca is true for 3 and false for 2, TotalItens
                // is 5, LicencasAtivas 3 and LicencasExpiradas 2.
                LicencasAtivas = dados.Data.Where(w => w.EstadoLicenca == true).Count();
                LicencasExpiradas = dados.Data.Where(w => w.EstadoLicenca == false).Count();

                foreach (var licenca in dados.Data)
                {
                    DetalheLicencaDTO.Add(licenca);
                }
            }

            AplicarFiltro();
            Loading = false;
        }

        [RelayCommand]
        public async Task RecarregarLicencasAsync()
        {
            using var vez = await _operacao.AguardarAsync();

            // Same steps as CarregarLicencasAsync, but it raises IsRefreshing instead of Loading.
            IsRefreshing = true;
            await Task.Delay(200);

            var dados = await _licencaService.PegarListaAsync();

            if (dados.Data is not null)
            {
                DetalheLicencaDTO = new ObservableCollection<DetalheLicencaDTO>();
                TotalItens = dados.Data.Count();
                LicencasAtivas = dados.Data.Where(w => w.EstadoLicenca == true).Count();
                LicencasExpiradas = dados.Data.Where(w => w.EstadoLicenca == false).Count();
                foreach (var licenca in dados.Data)
                {
                    DetalheLicencaDTO.Add(licenca);
                }
            }
            AplicarFiltro();
            IsRefreshing = false;
        }


        [RelayCommand]
        private async Task NavegarParaCriarLicencaAsync()
        {
            await Shell.Current.GoToAsync("LicencaFormPage");
        }

        private void AplicarFiltro()
        {
            if (string.IsNullOrWhiteSpace(TextoFiltro))
            {
                DetalheLicencaDTOFiltrados = new ObservableCollection<DetalheLicencaDTO>(DetalheLicencaDTO);
                return;
            }

            // Case-insensitive substring match on TipoLicenca or SerieLicenca, where a null field
            // never matches. For the text "pro", a licence whose TipoLicenca is "Profissional" is
            // kept.
            var listaFiltrada = DetalheLicencaDTO
                .Where(l =>
                    (l.TipoLicenca?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) ?? false) ||
                    l.SerieLicenca?.Contains(TextoFiltro, StringComparison.OrdinalIgnoreCase) == true
                )
                .ToList();

            DetalheLicencaDTOFiltrados = new ObservableCollection<DetalheLicencaDTO>(listaFiltrada);
        }

        [RelayCommand]
        public void LimparFiltro()
        {
            // The handler sees TextoFiltro change, and AplicarFiltro then copies the whole list.
            TextoFiltro = string.Empty;
        }
    }
}
