/*
 * Creates, updates, reads, lists and disables recipe catalogs, tying new and listed catalogs to
 * the company of the most recent login. Each public method checks its input, calls the catalog
 * repository through the unit of work, and commits writes with SaveChangesAsync, whose return
 * value becomes Data on success. Any exception is turned into a failed result with a generic
 * message, and missing or foreign items are reported as "Item não encontrado".
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.CatalogoReceitas;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;

namespace DoceFinance_Service.Service;

public class CatalogoReceitaService : ICatalogoReceitaService
{
    private readonly IUnitOfWork _unitOfWork;
    
    public CatalogoReceitaService(IUnitOfWork unitOfWork)
    {
        this._unitOfWork = unitOfWork;
    }
    
    public async Task<ResultDto<int>> AtualizarAsync(AtualizarCatalogoReceitaDTO model)
    {
        var responseDTO = new ResultDto<int>();
        try
        {
            // A null model returns a failure before any repository call.
            if (model == null)
            {
                 return new ResultDto<int>()
                 {
                     IsSucesso = false,
                     Mensagem = "Item não encontrado",
                 };
            }
            
            // If the lookup returns null, the assignments below throw and the caller gets the
            // generic failure from the catch.
            var catalogo = await _unitOfWork.CatalogoReceitaRPL.PegarCatalogoPorIDAsync(model.CatalogoReceitaID);
            
            catalogo.NomeCatalogo = model.NomeCatalogo;
            catalogo.DescricaoCatalogo = model.DescricaoCatalogo;
            
            _unitOfWork.CatalogoReceitaRPL.AtualizarDadosAsync(catalogo);
            var result = await _unitOfWork.SaveChangesAsync();
            
            // Data holds the value SaveChangesAsync returns, or 0 when the operation fails.
            responseDTO.Data = result;
            responseDTO.IsSucesso = true;
            responseDTO.Mensagem = "Item atualizado com sucesso";
        }
        catch (Exception)
        {
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";
        }
        
        return responseDTO;
    }
    
    public async Task<ResultDto<DetalheCatalogoReceitaDTO>> PegarAsync(Guid catalogoID)
    {
        var responseDTO = new ResultDto<DetalheCatalogoReceitaDTO>();
        
        try
        {
            // An empty id is rejected before the login or catalog is read.
            if (catalogoID == Guid.Empty)
            {
                 return new ResultDto<DetalheCatalogoReceitaDTO>()
                 {
                     IsSucesso = false,
                     Mensagem = "Item não encontrado",
                 };
            }

            var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            var catalogo = await _unitOfWork.CatalogoReceitaRPL.PegarCatalogoPorIDAsync(catalogoID);
            
            // A catalog belonging to another company gets the same not-found message as a missing
            // one, so callers can't tell the two apart.
            if (catalogo != null && catalogo.EmpresaID == login.EmpresaID)
            {
                // DataCriacao is sent as text in the current culture's short date pattern ("d").
                responseDTO.Data = new DetalheCatalogoReceitaDTO
                {
                    CatalogoReceitaID = catalogo.CatalogoReceitaID,
                    NomeCatalogo = catalogo.NomeCatalogo,
                    DescricaoCatalogo = catalogo.DescricaoCatalogo,
                    DataCriacao = catalogo.DataCriacao.ToString("d")
                };
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Busca efetuada com sucesso";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Item não encontrado";
            }
        }
        catch (Exception)
        {
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";
        }
        
        return responseDTO;
    }
    
    public async Task<ResultListDto<DetalheCatalogoReceitaDTO>> PegarListaAsync()
    {
        var responseDTO = new ResultListDto<DetalheCatalogoReceitaDTO>();
        
        try
        {
            var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            // The list is scoped to the EmpresaID of the latest login.
            var catalogoList = await _unitOfWork.CatalogoReceitaRPL.PegarListaCatalogosAsync(login.EmpresaID);
            
            // The DTOs are filled only when ResultListDto starts with a non-null Data list and the
            // company has at least one catalog; an empty list is reported as a failure rather than
            // an empty success.
            if (responseDTO.Data != null && catalogoList.Count > 0)
            {
                foreach (var item in catalogoList)
                {
                    responseDTO.Data.Add(new DetalheCatalogoReceitaDTO
                    {
                         CatalogoReceitaID = item.CatalogoReceitaID,
                         NomeCatalogo = item.NomeCatalogo,
                         DescricaoCatalogo = item.DescricaoCatalogo,
                         DataCriacao = item.DataCriacao.ToString("d")
                    });
                }
                
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Itens recuperados com sucesso";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Item não encontrado";   
            }
        }
        catch (Exception)
        {
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";
        }
        
        return responseDTO;   
    }
    
    public async Task<ResultDto<int>> DesabilitarCatalogoAsync(Guid catalogoID)
    {
        var responseDTO = new ResultDto<int>();
        try
        {
            if (catalogoID == Guid.Empty)
            {
                 return new ResultDto<int>()
                 {
                     IsSucesso = false,
                     Mensagem = "Item não encontrado",
                 };
            }
            
            // The catalog is disabled by id alone, and the change is staged until the next line
            // commits it.
            await _unitOfWork.CatalogoReceitaRPL.DesabilitarDados(catalogoID);
            var result = await _unitOfWork.SaveChangesAsync();
            
            responseDTO.Data = result;
            responseDTO.IsSucesso = true;
            responseDTO.Mensagem = "Operação realizada com sucesso";
        }
        catch (Exception)
        {
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";
        }
        
        return responseDTO;    
    }
    
    public async Task<ResultDto<int>> SalvarAsync(CriarCatalogoReceitaDTO model)
    {
        var responseDTO = new ResultDto<int>();
        try
        {
            if (model == null)
            {
                return new ResultDto<int>()
                {
                     IsSucesso = false,
                     Mensagem = "Item não encontrado",
                };
            }
            
            // The new catalog takes the EmpresaID of the latest login; a null login makes that
            // access throw and ends in the catch.
            var empresa = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            
            var catalogo = new Tb_CatalogoReceita()
            {
                NomeCatalogo = model.NomeCatalogo,
                DescricaoCatalogo = model.DescricaoCatalogo,
                EmpresaID = empresa.EmpresaID
            };
            
            await _unitOfWork.CatalogoReceitaRPL.SalvarDadosAsync(catalogo);
            var result = await _unitOfWork.SaveChangesAsync();
            
            responseDTO.Data = result;
            responseDTO.IsSucesso = true;
            responseDTO.Mensagem = "Item criado com sucesso";
        }
        catch (Exception)
        {
            responseDTO.Data = 0;
            responseDTO.IsSucesso = false;
            responseDTO.Mensagem = "Falha ao realizar a operação";
        }
        
        return responseDTO;
    }
}
