/*
 * Shows one client's details and lets the user deactivate that client. Shell navigation passes an
 * "id" query value; ApplyQueryAttributes parses it, loads the details through the client service
 * into DetalheCliente, and keeps the Guid in ID. The deactivate command later sends that Guid back
 * to the service. The command asks for confirmation first, keeps Loading true around the service
 * call, and on success navigates back.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DoceFinance_MVVM.Dialogs;
using DoceFinance_Service.DTOs.Cliente;
using DoceFinance_Service.IService;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DoceFinance.ViewModel.Cliente
{
    public partial class ClienteDetalheViewModel : ObservableObject, IQueryAttributable
    {
        [ObservableProperty] private bool _loading;
        [ObservableProperty] private bool _isRefreshing;


        [ObservableProperty]
        DetalheClienteDTO _detalheCliente = new DetalheClienteDTO();

        private readonly IClienteService _clienteService;
        /// <summary>
        /// Stays Guid.Empty until a parseable id arrives through ApplyQueryAttributes.
        /// </summary>
        private Guid ID = Guid.Empty;

        public ClienteDetalheViewModel(IClienteService clienteService)
        {
            _clienteService = clienteService;
        }

        private async Task CarregarCliente(Guid id)
        {
            var resultado = await _clienteService.ObterDetalheClienteAsync(id);

            // When the service returns no data, DetalheCliente keeps its previous value and ID is
            // left unchanged here.
            if (resultado.Data is not null)
            {
                // A new object is assigned rather than mutating fields, so the generated property
                // setter raises a change notification. ClienteID comes from the requested id, not
                // from the returned data.
                DetalheCliente = new DetalheClienteDTO
                {
                    ClienteID = id,
                    DataCriacao = resultado.Data.DataCriacao,
                    NomeCliente = resultado.Data.NomeCliente,
                    StatusCliente = resultado.Data.StatusCliente,
                    MoradaCliente = resultado.Data.MoradaCliente,
                    DetalheCliente = resultado.Data.DetalheCliente,
                    TelefoneCliente = resultado.Data.TelefoneCliente,
                    DataDeNascimento = resultado.Data.DataDeNascimento,
                    ClassificacaoCliente = resultado.Data.ClassificacaoCliente,
                    TelefoneAlternativoCliente = resultado.Data.TelefoneAlternativoCliente
                };
                ID = id;
            }
        }

        [RelayCommand]
        private async Task DesabilitarClienteAsync()
        {
            // The prompt uses the name currently loaded; nothing happens unless the user picks
            // "Sim".
            var confirmado = await PopupService.ShowConfirmationWithResultAsync(
                "Confirmação Necessária",
                $"Tem certeza de que deseja remover " +
                $"{DetalheCliente.NomeCliente}? Essa ação não poderá ser desfeita.",
                "Sim", "Não");

            if (confirmado)
            {
                Loading = true;
                // Loading is already true during this 200 ms pause, before the service is called.
                await Task.Delay(200);
                var resultado = await _clienteService.DesativarClienteAsync(ID);

                if (resultado.IsSucesso)
                {
                    await PopupService.ShowSuccessAsync("Sucesso", resultado.Mensagem);
                    // ".." pops back to the previous page, only after a successful deactivation.
                    await Shell.Current.GoToAsync("..");
                }
                else
                {
                    await PopupService.ShowErrorAsync("Falha", resultado.Mensagem);
                }
                Loading = false;
            }
        }

        public async void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Loading only happens when the "id" key exists and its string form parses as a Guid;
            // otherwise the page keeps its empty DTO.
            if (query.TryGetValue("id", out var idObj) &&
                Guid.TryParse(idObj?.ToString(), out var id))
            {
                await CarregarCliente(id);
                // Set even when CarregarCliente found no data, so a later deactivation still
                // targets this id.
                ID = id;
            }
        }
    }
}
