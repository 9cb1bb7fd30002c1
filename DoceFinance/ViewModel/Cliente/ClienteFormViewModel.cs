/*
 * Backs one form used both to create and to edit a client, with both modes binding to
 * CriarCliente. When navigation supplies a parseable "id", ApplyQueryAttributes loads that client
 * into CriarCliente, records its ID and sets IsEdit. SalvarClienteAsync validates CriarCliente
 * with ClienteValidator and shows failures as HTML grouped by property. Otherwise it either copies
 * the fields into AtualizarCliente for an update, when ID is set, or calls create and then clears
 * the form. Loading is true for the whole save.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_Service.DTOs.Cliente;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.Helpers;
using FluentValidation.Results;
using DoceFinance_Service.Mappers;
using DoceFinance_Domain.ModelEnums;

namespace DoceFinance.ViewModel.Cliente
{
    public partial class ClienteFormViewModel : ObservableObject, IQueryAttributable
    {
        [ObservableProperty] private bool _loading;
        [ObservableProperty] private bool _isEdit;
        [ObservableProperty]
        CriarClienteDTO _criarCliente = new CriarClienteDTO();

        [ObservableProperty]
        AtualizarClienteDTO _atualizarCliente = new AtualizarClienteDTO();

        /// <summary>
        /// Holds the option names taken from Enum_ClassificacaoCliente, filled once by the
        /// constructor.
        /// </summary>
        [ObservableProperty]
        List<string> _listaClassificacaoCliente = new List<string>();

        /// <summary>
        /// Exposed for binding as the earliest allowed date, 1 January 1900.
        /// </summary>
        [ObservableProperty]
        DateTime _dataMinima = new DateTime(1900, 1, 1);


        private readonly IClienteService _clienteService;
        /// <summary>
        /// Guid.Empty means create mode. It is only replaced by the ClienteID of data loaded in
        /// ApplyQueryAttributes.
        /// </summary>
        private Guid ID = Guid.Empty;

        public ClienteFormViewModel(IClienteService clienteService)
        {
            _clienteService = clienteService;
            InicializarCliente();
        }

        private void InicializarCliente()
        {
            ListaClassificacaoCliente = EnumMapper.List<Enum_ClassificacaoCliente>();
        }

        [RelayCommand]
        private async Task SalvarClienteAsync()
        {
            Loading = true;
            // Loading is already true during this 500 ms pause, before validation starts.
            await Task.Delay(500);

            var validator = new ClienteValidator();

            // Validation always runs on CriarCliente, also in edit mode, because the form edits
            // that object in both modes.
            ValidationResult resultado = await validator.ValidateAsync(CriarCliente);
            if (!resultado.IsValid)
            {
                var msg = ValidationHtmlFormatter.ToHtmlGroupedByProperty<ClienteValidator>(resultado);
                await PopupService.ShowErrorAsync("Validação Necessária", msg, "OK", null, true);
                // Reset before the early return so the busy state does not stick after a
                // validation failure.
                Loading = false;
                return;
            }
            else
            {
                // The mode is chosen by ID, not IsEdit. With IsEdit true but no loaded data, ID is
                // still empty and the save goes to create.
                if (ID != Guid.Empty)
                {
                    await AtualizarClienteAsync();
                    Loading = false;
                    return;
                }

                ResultDto<Guid> result = await _clienteService.CriarClienteAsync(CriarCliente);
                if (result.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem);
                }
                else
                {
                    await PopupService.ShowErrorAsync("Falha", result.Mensagem);
                }
                // The form is cleared after every create attempt, on success and on failure alike.
                CriarCliente = new CriarClienteDTO();
                Loading = false;
            }
        }

        private async Task AtualizarClienteAsync()
        {
                // Builds a fresh update DTO from the form fields plus the stored ID. The loaded
                // DataCriacao is not part of CriarCliente, so it is not carried over.
                AtualizarCliente = new AtualizarClienteDTO
                {
                    ClienteID = ID,
                    IsAtivo = CriarCliente.IsAtivo,
                    NomeCliente = CriarCliente.NomeCliente,
                    MoradaCliente = CriarCliente.MoradaCliente,
                    DetalheCliente = CriarCliente.DetalheCliente,
                    TelefoneCliente = CriarCliente.TelefoneCliente,
                    DataDeNascimento = CriarCliente.DataDeNascimento,
                    ClassificacaoCliente = CriarCliente.ClassificacaoCliente,
                    TelefoneAlternativoCliente = CriarCliente.TelefoneAlternativoCliente
                };
            var result = await _clienteService.AtualizarClienteAsync(AtualizarCliente);
            if (result.IsSucesso)
            {
                await PopupService.ShowSuccessAsync("Sucesso", result.Mensagem);
            }
            else
            {
                await PopupService.ShowErrorAsync("Falha", result.Mensagem);
            }
        }


        /// <summary>
        /// Runs when Shell delivers query parameters. Nothing changes unless "id" exists and parses
        /// as a Guid.
        /// </summary>
        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query.TryGetValue("id", out var idObj) &&
                Guid.TryParse(idObj?.ToString(), out var id))
            {
                var result = await _clienteService.ObterDetalheClienteAsync(id);
                if (result.Data is not null)
                {
                    // Maps StatusCliente to IsAtivo so the create DTO can serve as the edit
                    // buffer.
                    CriarCliente = new CriarClienteDTO
                    {
                        IsAtivo = result.Data.StatusCliente,
                        NomeCliente = result.Data.NomeCliente,
                        MoradaCliente = result.Data.MoradaCliente,
                        DetalheCliente = result.Data.DetalheCliente,
                        TelefoneCliente = result.Data.TelefoneCliente,
                        DataDeNascimento = result.Data.DataDeNascimento,
                        ClassificacaoCliente = result.Data.ClassificacaoCliente,
                        TelefoneAlternativoCliente = result.Data.TelefoneAlternativoCliente
                    };
                    // ID comes from the returned data rather than from the query value.
                    ID = result.Data.ClienteID;
                }
                // Set whenever the id parses, even if the service returned no data.
                IsEdit = true;
            }
        }
    }
}
