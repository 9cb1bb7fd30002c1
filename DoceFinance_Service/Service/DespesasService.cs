/*
 * Manages expense records for the company of the current login: create, update, remove, read one
 * and list. Each method creates its ResultDto or ResultListDto up front, fills it inside a try
 * block and returns it from every path, so callers get a result object instead of an exception.
 * Writes are staged in DespesasRPL and committed with SaveChangesAsync, whose int return value is
 * passed back in Data. Listing and creating are scoped by the EmpresaID from
 * LoginRPL.PegarUltimoLoginAsync, while reads by ID use only the Guid.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.Despesas;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;

namespace DoceFinance_Service.Service;


public class DespesasService : IDespesasService
{

    /// <summary>
    /// Shared by all methods for repository access and for the commit.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;

    public DespesasService(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }


    public async Task<ResultDto<int>> AtualizarAsync(AtualizarDespesaDTO model)
    {

        //instancia reponse
        ResultDto<int> responseDTO = new ResultDto<int>();


        // Everything runs inside the try, including the repository and save calls, so any
        // exception becomes a failed result.
        try
        {

            //validando
            if (model == null)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado";

                return responseDTO;
            }


            //caso contrario processa a atualizacao
            var despesa = await this._unitOfWork.DespesasRPL.PegarDespesasPorIdAsync(model.DespesaID);

            // An unknown DespesaID returns a failed result before any field is changed.
            if (despesa == null)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Item não encontrado";

                return responseDTO;
            }

            //setanto atubutos
            despesa.NomeDespesa = model.NomeDespesa;
            despesa.IsDespesaFixa = model.IsDespesaFixa;
            despesa.DescricaoDespesa = model.DescricaoDespesa;
            // All four fields are overwritten, so null or zero values in the DTO replace the
            // stored ones.
            despesa.ValorDespesa = model.ValorDespesa;

            // Stages the update; nothing is written until SaveChangesAsync runs.
            this._unitOfWork.DespesasRPL.AtualizarDadosAsync(despesa);
            // Data holds the int returned by SaveChangesAsync, not the updated expense.
            responseDTO.Data = await this._unitOfWork.SaveChangesAsync();

            responseDTO.IsSucesso = true;
            responseDTO.Mensagem = "Item atualizado com sucesso";

            return responseDTO;
        }
        catch (Exception e)
        {
            // On any exception the caller gets Data 0 and a fixed message; the exception text is
            // not passed on here, unlike in the read methods.
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";

            return responseDTO;
        }
    }

    public async Task<ResultDto<DetalheDespesaDTO>> PegarAsync(Guid id)
    {
        ResultDto<DetalheDespesaDTO> responseDTO = new ResultDto<DetalheDespesaDTO>();

        try
        {


            //processamento de dados
            var despesa = await this._unitOfWork.DespesasRPL.PegarDespesasPorIdAsync(id);


            if (despesa != null)
            {

                // DataCriacao is turned into a string with the "d" short-date pattern, so its
                // layout follows the culture of the running thread.
                responseDTO.Data = new DetalheDespesaDTO
                {
                    DespesaID = despesa.DespesaID,
                    NomeDespesa = despesa.NomeDespesa,
                    IsDespesaFixa = despesa.IsDespesaFixa,
                    DescricaoDespesa = despesa.DescricaoDespesa,
                    ValorDespesa = despesa.ValorDespesa,
                    DataCriacao = despesa.DataCriacao.ToString("d"),
                };

                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Sucesso";

                return responseDTO;
            }

            // A missing expense is reported with IsSucesso false and Data left at its default.
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Nenhum dado encontrado";


            return responseDTO;
        }
        catch (Exception e)
        {
            responseDTO.IsSucesso = false;
            // The read methods return the exception message itself, while the write methods return
            // a fixed message.
            responseDTO.Mensagem = e.Message;

            return responseDTO;
        }
    }

    public async Task<ResultListDto<DetalheDespesaDTO>> PegarListaAsync()
    {
        ResultListDto<DetalheDespesaDTO> responseDTO = new ResultListDto<DetalheDespesaDTO>();

        try
        {

            // The expense list is scoped to the EmpresaID of the login returned here.
            var empresa = await this._unitOfWork.LoginRPL.PegarUltimoLoginAsync();


            var despesas = await this._unitOfWork.DespesasRPL.PegarListaDespesasAsync(empresa.EmpresaID);

            // An empty list is reported as a failure with "Nenhum dado encontrado", not as a
            // success with no items.
            if (despesas.Count > 0)
            {

                foreach (var item in despesas)
                {
                    // Each entity is copied into the list already held by responseDTO.Data, with
                    // the same field mapping as PegarAsync.
                    responseDTO.Data.Add(new DetalheDespesaDTO
                    {
                        DespesaID = item.DespesaID,
                        NomeDespesa = item.NomeDespesa,
                        IsDespesaFixa = item.IsDespesaFixa,
                        DescricaoDespesa = item.DescricaoDespesa,
                        ValorDespesa = item.ValorDespesa,
                        DataCriacao = item.DataCriacao.ToString("d"),
                    });
                }

                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Sucesso";

                return responseDTO;
            }


            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Nenhum dado encontrado";


            return responseDTO;
        }
        catch (Exception e)
        {
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = e.Message;

            return responseDTO;
        }
    }

    public async Task<ResultDto<int>> RemoverAsync(Guid id)
    {
        //instancia reponse
        ResultDto<int> responseDTO = new ResultDto<int>();


        try
        {

            //validando
            if (id == Guid.Empty)
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado";

                return responseDTO;
            }


            //caso contrario processa a remoção
            var despesa = await this._unitOfWork.DespesasRPL.PegarDespesasPorIdAsync(id);

            if (despesa != null)
            {
                // The removal is staged on the loaded entity and written by the SaveChangesAsync
                // below.
                this._unitOfWork.DespesasRPL.ExcluirDados(despesa);
                responseDTO.Data = await this._unitOfWork.SaveChangesAsync();

                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Operação realizada com sucesso";

                return responseDTO;
            }

            // Not found is a failed result with Data unset, distinct from the Data 0 that is set
            // on exceptions.
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Item não encontrado";


            return responseDTO;

        }
        catch (Exception e)
        {
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";

            return responseDTO;
        }
    }

    public async Task<ResultDto<int>> SalvarAsync(CriarDespesaDTO model)
    {

        ResultDto<int> responseDTO = new ResultDto<int>();

        try
        {

            //validando
            if (model == null)
            {
                // A null model returns early, before the login lookup.
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhum dado";

                return responseDTO;
            }


            //busca a empresa pelo login
            var empresa = await this._unitOfWork.LoginRPL.PegarUltimoLoginAsync();


            //caso contrario processa a despesa
            var despesa = new Tb_Despesas
            {
                NomeDespesa = model.NomeDespesa,
                ValorDespesa = model.ValorDespesa,
                IsDespesaFixa = model.IsDespesaFixa,
                DescricaoDespesa = model.DescricaoDespesa,
                EmpresaID = empresa.EmpresaID
            };


            //processando dados
            await this._unitOfWork.DespesasRPL.SalvarDadosAsync(despesa);
            // No DespesaID or DataCriacao is assigned in this method, and the new ID is not
            // returned; Data carries only the int from SaveChangesAsync.
            responseDTO.Data = await this._unitOfWork.SaveChangesAsync();

            //setando valores de retorno
            responseDTO.IsSucesso = true;
            responseDTO.Mensagem = "Item criado com sucesso";



            return responseDTO;
        }
        catch (Exception e)
        {
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";

            return responseDTO;
        }
    }
}
