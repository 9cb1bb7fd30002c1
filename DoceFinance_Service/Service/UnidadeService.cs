/*
 * Creates, updates and reads units of measure through the unit of work, wrapping each outcome in a
 * result DTO with a success flag and a message. New units are tied to the company of the most
 * recent login, so a login record must exist before creation. Writes call a repository method and
 * then SaveChangesAsync; reads map entities to DTOs with UnidadeMedidaMapper.
 */
using DoceFinance_InfraData.Shared;
using DoceFinance_Domain.Model;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.UnidadeMedida;
using DoceFinance_Service.IService;
using DoceFinance_Service.Mappers;

namespace DoceFinance_Service.Service
{
    public class UnidadeService : IUnidadeService
    {
        private readonly IUnitOfWork _unitOfWork;

        public UnidadeService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public async Task<ResultDto<Guid>> CriarUnidadeMedidaAsync(CriarUnidadeMedidaDTO dto)
        {
            // The company id comes from the latest login record, not from the DTO; if no login is
            // found, reading EmpresaID on a null login throws.
            var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();

            var unidadeMedida = new Tb_UnidadeMedida
            {
                EmpresaID = login.EmpresaID,
                UnidadeMedidaID = Guid.NewGuid(),
                NomeUnidade = dto.NomeUnidade,
                Sigla = dto.Sigla,
                FatorConversao = dto.FatorConversao,
                DescricaoUnidade = dto.DescricaoUnidade
            };

            await _unitOfWork.UnidadeMedidasRPL.SalvarDadosAsync(unidadeMedida);
            await _unitOfWork.SaveChangesAsync();

            // The generated id is returned so the caller can refer to the new unit.
            return new ResultDto<Guid>
            {
                Data = unidadeMedida.UnidadeMedidaID,
                IsSucesso = true,
                Mensagem = "Item criado com sucesso"
            };
        }


        public async Task<ResultDto<Guid>> AtualizarUnidadeMedidaAsync(AtualizarUnidadeMedidaDTO dto)
        {
            var unidadeMedida = await _unitOfWork.UnidadeMedidasRPL.PegarUnidadeMedidaIdAsync(dto.UnidadeMedidaID);
            // A missing unit returns a failure before any change or save.
            if (unidadeMedida == null)
                return new ResultDto<Guid> { IsSucesso = false, Mensagem = "Item não encontrado" };
            // Every editable field is overwritten from the DTO, blanks included; the id and
            // EmpresaID keep their stored values.
            unidadeMedida.NomeUnidade = dto.NomeUnidade;
            unidadeMedida.Sigla = dto.Sigla;
            unidadeMedida.FatorConversao = dto.FatorConversao;
            unidadeMedida.DescricaoUnidade = dto.DescricaoUnidade;

            _unitOfWork.UnidadeMedidasRPL.AtualizarDadosAsync(unidadeMedida);
            await _unitOfWork.SaveChangesAsync();

            return new ResultDto<Guid>
            {
                Data = unidadeMedida.UnidadeMedidaID,
                IsSucesso = true,
                Mensagem = "Item atualizado com sucesso"
            };
        }

        public async Task<ResultListDto<DetalheUnidadeMedidaDTO>> PegarUnidadesMedidaAsync()
        {
            var responseDTO = new ResultListDto<DetalheUnidadeMedidaDTO>();
            // Data starts as an empty list so callers get a list object even when nothing is
            // found.
            responseDTO.Data = new List<DetalheUnidadeMedidaDTO>();

            List<Tb_UnidadeMedida>? medidas = await _unitOfWork.UnidadeMedidasRPL.Listar();

            // Both a null and an empty result count as not found: IsSucesso is false and Data
            // stays the empty list.
            if (medidas != null && medidas.Any())
            {
                responseDTO.Data = medidas.Select(s => UnidadeMedidaMapper.MapModelToDTO(s)).ToList();
                
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Unidades de medida obtidas com sucesso.";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhuma unidade de medida encontrada.";
            }

            return responseDTO;
        }

        public async Task<ResultDto<DetalheUnidadeMedidaDTO>> PegarAsync(Guid id)
        {
            var responseDTO = new ResultDto<DetalheUnidadeMedidaDTO>();
            // Data starts as an empty DTO, so the not-found result carries an empty object rather
            // than null.
            responseDTO.Data = new DetalheUnidadeMedidaDTO();

            var unidadeMedida = await _unitOfWork.UnidadeMedidasRPL.PegarUnidadeMedidaIdAsync(id);

            if (unidadeMedida != null)
            {
               
                responseDTO.Data = UnidadeMedidaMapper.MapModelToDTO(unidadeMedida);
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "Unidades de medida obtidas com sucesso.";
            }
            else
            {
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Nenhuma unidade de medida encontrada.";
            }

            return responseDTO;
        }
    }
}
