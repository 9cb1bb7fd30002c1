/*
 * Creates, updates, reads, lists and deletes company records, and builds dashboard data for the
 * company of the current login. Methods work through the injected unit of work: EmpresasRPL loads
 * or stages Tb_Empresa entities, and SaveChangesAsync commits them. Returned DTOs are built from
 * the entity state after that commit. There is no try/catch here, so repository or save exceptions
 * reach the caller; failed results are built only for a missing company or a null company list.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.Querys;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.DashBoard;
using DoceFinance_Service.DTOs.Empresa;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.IService;


namespace DoceFinance_Service.Service
{
    public class EmpresaService : IEmpresaService
    {
        /// <summary>
        /// Shared by all methods for repository access and for the commit.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public EmpresaService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<ResultDto<Guid>> CriarEmpresaAsync(CriarEmpresaDTO dto)
        {
            // EmpresaID is not assigned here; the value returned below is read from the entity
            // after SaveChangesAsync.
            var empresa = new Tb_Empresa
            {
                NomeEmpresa = dto.NomeEmpresa,
                EmailEmpresa = dto.EmailEmpresa,
                ImagemEmpresa = dto.ImagemEmpresa,
                TelefoneEmpresa = dto.TelefoneEmpresa,
                DescricaoEmpresa = dto.DescricaoEmpresa
            };

            await this._unitOfWork.EmpresasRPL.SalvarDadosAsync(empresa);
            await this._unitOfWork.SaveChangesAsync();

            return new ResultDto<Guid>
            {
                Data = empresa.EmpresaID,
                IsSucesso = true,
                Mensagem = "Empresa criada com sucesso."
            };
        }

        public async Task<ResultDto<DetalheEmpresaDTO>> AtualizarEmpresaAsync(AtualizarEmpresaDTO dto)
        {
            var empresa = await this._unitOfWork.EmpresasRPL.PegarEmpresaIdAsync(dto.EmpresaID);

       
            // An unknown ID ends with a failed result and Data left null, before any field is
            // changed.
            if (empresa == null)
            {
                return new ResultDto<DetalheEmpresaDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Empresa não encontrada."
                };
            }

            // Each field is replaced only when the DTO value has non-whitespace text. For example,
            // a NomeEmpresa of "   " or null keeps the stored name, so this method cannot clear a
            // field.
            if (!string.IsNullOrWhiteSpace(dto.NomeEmpresa))
                empresa.NomeEmpresa = dto.NomeEmpresa;

            if (!string.IsNullOrWhiteSpace(dto.EmailEmpresa))
                empresa.EmailEmpresa = dto.EmailEmpresa;

            if (!string.IsNullOrWhiteSpace(dto.ImagemEmpresa))
                empresa.ImagemEmpresa = dto.ImagemEmpresa;

            if (!string.IsNullOrWhiteSpace(dto.TelefoneEmpresa))
                empresa.TelefoneEmpresa = dto.TelefoneEmpresa;

            if (!string.IsNullOrWhiteSpace(dto.DescricaoEmpresa))
                empresa.DescricaoEmpresa = dto.DescricaoEmpresa;

            // Stages the changed entity; the SaveChangesAsync below writes it.
            this._unitOfWork.EmpresasRPL.AtualizarDadosAsync(empresa);
            await this._unitOfWork.SaveChangesAsync();

            // The response is built from the entity after saving, so fields that the DTO left
            // blank show their existing values.
            var detalheEmpresa = new DetalheEmpresaDTO
            {
                EmpresaID = empresa.EmpresaID,
                NomeEmpresa = empresa.NomeEmpresa,
                EmailEmpresa = empresa.EmailEmpresa,
                ImagemEmpresa = empresa.ImagemEmpresa,
                TelefoneEmpresa = empresa.TelefoneEmpresa,
                DescricaoEmpresa = empresa.DescricaoEmpresa
            };
            return new ResultDto<DetalheEmpresaDTO>
            {
                Data = detalheEmpresa,
                IsSucesso = true,
                Mensagem = "Empresa atualizada com sucesso."
            };
        }

        public async Task<ResultDto<DetalheEmpresaDTO>> ObterEmpresaAsync(Guid empresaId)
        {

            var empresa = await this._unitOfWork.EmpresasRPL.PegarEmpresaIdAsync(empresaId);

            if (empresa == null)
            {
                return new ResultDto<DetalheEmpresaDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Empresa não encontrada."
                };
            }

            var detalheEmpresa = new DetalheEmpresaDTO
            {
                EmpresaID = empresa.EmpresaID,
                NomeEmpresa = empresa.NomeEmpresa,
                EmailEmpresa = empresa.EmailEmpresa,
                ImagemEmpresa = empresa.ImagemEmpresa,
                TelefoneEmpresa = empresa.TelefoneEmpresa,
                DescricaoEmpresa = empresa.DescricaoEmpresa
            };

            return new ResultDto<DetalheEmpresaDTO>
            {
                Data = detalheEmpresa,
                IsSucesso = true,
                Mensagem = "Empresa carregada com sucesso."
            };
        }

        public async Task<ResultDto<List<DetalheEmpresaDTO>>> ListarEmpresasAsync()
        {
            var empresas = await this._unitOfWork.EmpresasRPL.PegarListaEmpresasAsync();

            // Only a null result fails, and then with no message; an empty list maps to success
            // with an empty Data list.
            if (empresas == null)
            {
                return new ResultDto<List<DetalheEmpresaDTO>>
                {
                    IsSucesso = false
                };
            }
            // Select with ToList copies each company into a DetalheEmpresaDTO, using the same
            // fields as ObterEmpresaAsync.
            var empresasCarregadasLista = empresas.Select(e => new DetalheEmpresaDTO
            {
                EmpresaID = e.EmpresaID,
                NomeEmpresa = e.NomeEmpresa,
                EmailEmpresa = e.EmailEmpresa,
                ImagemEmpresa = e.ImagemEmpresa,
                TelefoneEmpresa = e.TelefoneEmpresa,
                DescricaoEmpresa = e.DescricaoEmpresa
            }).ToList(); 
  
            return new ResultDto<List<DetalheEmpresaDTO>>
            {
                Data = empresasCarregadasLista,
                IsSucesso = true,
                Mensagem = "Lista de empresas carregada com sucesso."
            };
        }

        public async Task<ResultDto<DashBoardDetalheDTO>> DetalheDashboardAsync()
        {
            // The dashboard is loaded for the EmpresaID of the login returned here.
            var empresa = await this._unitOfWork.LoginRPL.PegarUltimoLoginAsync();

            var detalheDashboard = await this._unitOfWork.EmpresasRPL.PegarDadosDashboard(empresa.EmpresaID);

            // Mapster's TypeAdapter.Adapt creates a DashBoardDetalheDTO and copies members from
            // the query result by matching names; destination members with no counterpart keep
            // their defaults.
            return new ResultDto<DashBoardDetalheDTO>
            {
                Data = Mapster.TypeAdapter.Adapt<DashBoardDetalheDTO>(detalheDashboard),
                IsSucesso = true,
                Mensagem = "Dados carregados com sucesso."
            };
        }


        public async Task<ResultDto<bool>> ExcluirEmpresaAsync(Guid empresaId)
        {
            var empresa = await this._unitOfWork.EmpresasRPL.PegarEmpresaIdAsync(empresaId);

            if (empresa == null)
            {
                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Empresa não encontrada."
                };
            }


     

            // Removal is staged on the loaded entity and committed by the next line; a missing
            // company has already been returned as a failure before this point.
            this._unitOfWork.EmpresasRPL.ExcluirDados(empresa);
            await this._unitOfWork.SaveChangesAsync();

            return new ResultDto<bool>
            {
                Data = true,
                IsSucesso = true,
                Mensagem = "Empresa excluída com sucesso."
            };
        }

        
    }
}
