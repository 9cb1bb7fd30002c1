/*
 * Handles client records for the company of the current login: creating, updating, deactivating
 * and reading clients, and creating orders and generated-order records tied to them. Every method
 * goes through the injected unit of work. It reads or stages entities in ClientesRPL, then commits
 * with one SaveChangesAsync call, so nothing staged is written until that call runs. Company scope
 * comes from LoginRPL.PegarUltimoLoginAsync, whose EmpresaID stamps new clients and orders and
 * filters the client list. Results are wrapped in ResultDto or ResultListDto, but a missing client
 * is handled differently per method: by throwing, by a failed result, or by returning null.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.ModelEnums;
using DoceFinance_InfraData.Shared;

using DoceFinance_Service.DTOs.Cliente;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Pedido;
using DoceFinance_Service.DTOs.PedidoGerado;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;

namespace DoceFinance_Service.Service;


public class ClienteService : IClienteService
{
    /// <summary>
    /// Holds the repositories and the commit for all methods; changes staged on a repository are
    /// written by the SaveChangesAsync of this same instance.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;


    public ClienteService(IUnitOfWork unitOfWork)
    {
        this._unitOfWork = unitOfWork;
    }



    public async Task<ResultDto<bool>> AtualizarClienteAsync(AtualizarClienteDTO dto)
    {

        // Loads the client through the tracked lookup, so the field changes below are picked up by
        // the unit of work when saving.
        var cliente = await this._unitOfWork.ClientesRPL.PegarClientePorIdTrackeado(dto.ClienteID);

        if (cliente == null)
        {
            // A missing client ends in an exception rather than a failed ResultDto, unlike the
            // deactivate and delete methods further down.
            throw new Exception("Cliente não encontrado");
        }

        //atualizando os campos
        cliente.IsActive = dto.IsAtivo;
        cliente.DataDeNascimento = dto.DataDeNascimento;
        // For name, address, detail and phone, null in the DTO keeps the current value; an empty
        // string is not null and does overwrite it.
        cliente.NomeCliente = dto.NomeCliente ?? cliente.NomeCliente;
        cliente.MoradaCliente = dto.MoradaCliente ?? cliente.MoradaCliente;
        // There is no ?? fallback here, so a null alternative phone clears the stored one;
        // IsActive and DataDeNascimento above are likewise always replaced.
        cliente.TelefoneAlternativoCliente = dto.TelefoneAlternativoCliente;
        cliente.DetalheCliente = dto.DetalheCliente ?? cliente.DetalheCliente;
        cliente.TelefoneCliente = dto.TelefoneCliente ?? cliente.TelefoneCliente;
        // The classification text from the DTO is converted with EnumMapper.FromText and always
        // replaces the stored value.
        cliente.ClassificacaoCliente = EnumMapper.FromText<Enum_ClassificacaoCliente>(dto.ClassificacaoCliente);

        // Stages the update; the write only happens on the SaveChangesAsync that follows.
        this._unitOfWork.ClientesRPL.AtualizarDadosAsync(cliente);
        await this._unitOfWork.SaveChangesAsync();

        return new ResultDto<bool>
        {
            Data = true,
            IsSucesso = true,
            Mensagem = "Cliente atualizado com sucesso."
        };
    }

    public async Task<ResultDto<Guid>> CriarClienteAsync(CriarClienteDTO dto)
    {
        ResultDto<Guid> response = new();
        // The new client's EmpresaID is copied from the login returned here, which ties the client
        // to that company.
        var usuario = await this._unitOfWork.LoginRPL.PegarUltimoLoginAsync();

        // The key is generated in memory with Guid.NewGuid, so it can be returned to the caller
        // without being read back after the save.
        var cliente = new Tb_Clientes
        {
            ClienteID = Guid.NewGuid(),
            IsActive = dto.IsAtivo,
            NomeCliente = dto.NomeCliente,
            EmpresaID = usuario.EmpresaID,
            MoradaCliente = dto.MoradaCliente!,
            DetalheCliente = dto.DetalheCliente!,
            TelefoneCliente = dto.TelefoneCliente!,
            DataDeNascimento = dto.DataDeNascimento,
            TelefoneAlternativoCliente = dto.TelefoneAlternativoCliente,
            ClassificacaoCliente = EnumMapper.FromText<Enum_ClassificacaoCliente>(dto.ClassificacaoCliente),
        };

        await this._unitOfWork.ClientesRPL.SalvarDadosAsync(cliente);
        await this._unitOfWork.SaveChangesAsync();

        response.Data = cliente.ClienteID;
        response.IsSucesso = true;
        response.Mensagem = "Cliente criado com sucesso.";
        return response;
    }

    public async Task<ResultDto<Guid>> CriarPedidoAsync(Guid clienteId, CriarPedidoDTO dto)
    {
        // Company scope for the order comes from the same login lookup that is used when creating
        // clients.
        var login = await this._unitOfWork.LoginRPL.PegarUltimoLoginAsync();
        // PedidoMapper builds the order entity from the login's company ID, the clienteId argument
        // and the DTO.
        var pedido = PedidoMapper.MapDtoToModel(login.EmpresaID,clienteId,dto);
        

        await this._unitOfWork.ClientesRPL.SalvarPedidosPorCliente(pedido);
        await this._unitOfWork.SaveChangesAsync();
        // Returns the PedidoID carried by the mapped entity after the commit.
        return new ResultDto<Guid>
        {
            Data = pedido.PedidoID,
            IsSucesso = true,
            Mensagem = "Pedido criado com sucesso."
        };
    }

    public async Task<ResultDto<Guid>> CriarPedidoGeradoAsync(Guid pedidoID, GerarPedidoDTO dto)
    {
        // Links the generated file record to pedidoID as given; the file name and path are copied
        // from the DTO.
        var pedidoGerado = new Tb_PedidosGerados
        {
            PedidoGeradoID = Guid.NewGuid(),
            PedidoID = pedidoID,
            NomeFicheiro = dto.NomeFicheiro,
            CaminhoArquivo = dto.CaminhoArquivo
        };

        await this._unitOfWork.ClientesRPL.SalvarPedidosGeradosPorCliente(pedidoGerado);
        await this._unitOfWork.SaveChangesAsync();
        return new ResultDto<Guid>
        {
            Data = pedidoGerado.PedidoGeradoID,
            IsSucesso = true,
            Mensagem = "Pedido gerado criado com sucesso."
        };
    }

    public async Task<ResultDto<bool>> DesativarClienteAsync(Guid clienteId)
    {
        var cliente = await this._unitOfWork.ClientesRPL.PegarClientePorIdTrackeado(clienteId);
        if (cliente == null) return new ResultDto<bool> { IsSucesso = false, Mensagem = "Cliente não encontrado" };

        // Deactivation is done by the repository on the entity tracked from the lookup above, and
        // SaveChangesAsync then writes it.
        this._unitOfWork.ClientesRPL.DesativarCliente(cliente);
        await this._unitOfWork.SaveChangesAsync();
        return new ResultDto<bool>
        {
            Data = true,
            IsSucesso = true,
            Mensagem = "Cliente desativado com sucesso."
        };
    }

    public async Task<ResultDto<bool>> ExcluirClienteAsync(Guid clienteId)
    {
        var cliente = await this._unitOfWork.ClientesRPL.PegarClientePorIdTrackeado(clienteId);
        if (cliente == null) return new ResultDto<bool> { IsSucesso = false, Mensagem = "Cliente não encontrado" };

        // Delete goes through DesativarCliente, the same repository call as DesativarClienteAsync,
        // so the stored effect is the same and only the message differs.
        this._unitOfWork.ClientesRPL.DesativarCliente(cliente);
        await this._unitOfWork.SaveChangesAsync();
        return new ResultDto<bool>
        {
            Data = true,
            IsSucesso = true,
            Mensagem = "Cliente excluído com sucesso."
        };
    }

    public async Task<ResultDto<DetalheClienteDTO>> ObterDetalheClienteAsync(Guid clienteId)
    {
        // Uses PegarClientePorId rather than the tracked lookup, since nothing is saved here.
        var cliente = await this._unitOfWork.ClientesRPL.PegarClientePorId(clienteId);
        // A missing client returns null rather than a failed ResultDto, so callers must check for
        // null before reading IsSucesso.
        if (cliente == null) return null;

        // StatusCliente carries IsActive, and the classification enum is turned back into text
        // with EnumMapper.ToText.
        DetalheClienteDTO detalheCliente = new DetalheClienteDTO
        {
            ClienteID = cliente.ClienteID,
            StatusCliente = cliente.IsActive,
            NomeCliente = cliente.NomeCliente,
            DataCriacao = cliente.DataCriacao,
            MoradaCliente = cliente.MoradaCliente,
            DetalheCliente = cliente.DetalheCliente,
            TelefoneCliente = cliente.TelefoneCliente,
            DataDeNascimento = cliente.DataDeNascimento,
            TelefoneAlternativoCliente = cliente.TelefoneAlternativoCliente,
            ClassificacaoCliente = EnumMapper.ToText(cliente.ClassificacaoCliente)
        };

        return new ResultDto<DetalheClienteDTO>
        {
            Data = detalheCliente,
            IsSucesso = true,
            Mensagem = "Cliente obtido com sucesso."
        };
    }

    public async Task<ResultListDto<DetalheClienteDTO>> ObterListaClienteAsync()
    {
        List<DetalheClienteDTO> dataCliente = new List<DetalheClienteDTO>();

        // Clients are listed only for the EmpresaID of the login returned here.
        var empresa = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
        var clientes = await this._unitOfWork.ClientesRPL.PegarListaClientePorEmpresa(empresa.EmpresaID);

        // Only a null result is reported as a failure; an empty list falls through and returns
        // success with an empty Data list.
        if (clientes == null) return new ResultListDto<DetalheClienteDTO> { Data = null, IsSucesso = false, Mensagem = "Nenhum dado" };

        foreach (var item in clientes)
        {
            dataCliente.Add(new DetalheClienteDTO
            {
              ClienteID = item.ClienteID,
              StatusCliente = item.IsActive,
              NomeCliente = item.NomeCliente,
              DataCriacao = item.DataCriacao,
              MoradaCliente = item.MoradaCliente,
              DetalheCliente = item.DetalheCliente,
              TelefoneCliente = item.TelefoneCliente,
              DataDeNascimento = item.DataDeNascimento,
              TelefoneAlternativoCliente = item.TelefoneAlternativoCliente,
              ClassificacaoCliente = EnumMapper.ToText(item.ClassificacaoCliente)
            });
        }

        return new ResultListDto<DetalheClienteDTO>
        {
            Data = dataCliente,
            IsSucesso = true,
            Mensagem = "Cliente obtido com sucesso."
        };
    }

    public async Task<ResultDto<DetalheClientePedidoDTO>> ObterClienteComPedidosAsync(Guid clienteId)
    {
        // The repository loads the client together with its orders, and ClienteMapper shapes them
        // into the DTO.
        var cliente = await this._unitOfWork.ClientesRPL.PegarClientesPedido(clienteId);
        // Same null-return rule as ObterDetalheClienteAsync: no failed ResultDto is built.
        if (cliente == null) return null;

        return new ResultDto<DetalheClientePedidoDTO>
        {
            Data = ClienteMapper.ToDetalheClientePedidoDTO(cliente),
            IsSucesso = true,
         Mensagem = "Cliente com pedidos obtido com sucesso."
        };
    }

    public async Task<ResultDto<DetalheClientePedidosGeradosDTO>> ObterClienteComPedidosGeradosAsync(Guid clienteId)
    {
        // Loads the client with its generated orders for PedidoMapper to flatten into the DTO; a
        // missing client again yields null.
        var cliente = await this._unitOfWork.ClientesRPL.PegarClientesPedidoGerados(clienteId);

        if (cliente == null) return null;

        return new ResultDto<DetalheClientePedidosGeradosDTO>
        {
            Data = PedidoMapper.MapClientToDetailClientOrderGenerated(cliente),
            IsSucesso = true,
            Mensagem = "Cliente com pedidos gerados obtido com sucesso."
        };
    }
}
