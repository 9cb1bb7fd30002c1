/*
 * Turns recipe DTOs into recipe and recipe-ingredient entities and back, going through the shared
 * unit of work for repositories, saving and transactions. Creation and update check first that at
 * least one ingredient is sent. They then change the entities, call SaveChangesAsync and then
 * CommitAsync, and call RollbackAsync on failure. Reads map the loaded entities into
 * DetalheReceitaDTO. The company or user for create, list and dashboard comes from the login that
 * PegarUltimoLoginAsync returns. Every method reports its outcome through IsSucesso and Mensagem.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using DoceFinance_Service.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DoceFinance_Service.Service
{
    public class ReceitaService : IReceitaService
    {
        /// <summary>
        /// Single unit of work shared by every method here; it exposes ReceitaRPL and LoginRPL and
        /// owns the transaction calls, so these methods read and write through the same instance.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public ReceitaService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Builds one recipe and all its ingredient rows in memory, then persists them in one save
        /// inside a transaction and returns the new recipe id.
        /// </summary>
        public async Task<ResultDto<Guid>> CriarReceitaAsync(CriarReceitaDTO dto)
        {
            // A null or empty ingredient list is refused before any transaction is opened, so
            // nothing needs rolling back on this path.
            if (dto.IngredientesReceita == null || !dto.IngredientesReceita.Any())
            {
                return new ResultDto<Guid>
                {
                    IsSucesso = false,
                    Mensagem = "Uma receita deve conter pelo menos um ingrediente."
                };
            }

            await _unitOfWork.BeginTransactionAsync();

            try
            {
                // The id is generated here rather than after saving, because each child row below
                // needs it as its ReceitaID.
                Guid receitaId = Guid.NewGuid();
                // The company id stamped on the recipe comes from this login result, not from the
                // DTO.
                var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();

                var receita = new Tb_Receita
                {
                    ReceitaID = receitaId,
                    NomeReceita = dto.NomeReceita,
                    TempoPreparo = dto.TempoPreparo,
                    CatalogoReceitaID = dto.CatalogoID,
                    EmpresaID = login.EmpresaID,
                    FatiasReceita = dto.FatiasReceita,
                    DescricaoReceita = dto.DescricaoReceita,
                    ValorTotalReceita = dto.ValorTotalReceita,
                    ValorUnitarioFatia = dto.ValorUnitarioFatia,
                    ReceitaIngredientes = dto.IngredientesReceita.Select(i => new Tb_IngredientesReceita
                    {
                        IngredienteReceitaID = Guid.NewGuid(),
                        ReceitaID = receitaId,
                        IngredienteID = i.IngredienteID,
                        UnidadeMedidaID = i.UnidadeMedidaID,
                        QuantidadeIngrediente = i.QuantidadeIngrediente,
                        ValorIngrediente = i.ValorIngrediente,
                        DataCriacao = DateTime.UtcNow
                    }).ToList()
                };

                await _unitOfWork.ReceitaRPL.SalvarDadosAsync(receita);

                // SaveChangesAsync must run before CommitAsync, so the pending changes are written
                // inside the open transaction before it is committed.
                await _unitOfWork.SaveChangesAsync();
                await _unitOfWork.CommitAsync();

                return new ResultDto<Guid>
                {
                    Data = receita.ReceitaID,
                    IsSucesso = true,
                    Mensagem = "Receita criada com sucesso."
                };
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, the mapping or the save reaches this point; the
                // transaction is rolled back and a generic failure message is returned.
                await _unitOfWork.RollbackAsync();
                return new ResultDto<Guid>
                {
                    IsSucesso = false,
                    Mensagem = "Falha ao realizar a operação"
                };
            }
          
        }

        /// <summary>
        /// Replaces the recipe's fields and reconciles its ingredient list with the DTO by
        /// IngredienteReceitaID, then reloads the recipe and returns it as DetalheReceitaDTO.
        /// </summary>
        public async Task<ResultDto<DetalheReceitaDTO>> AtualizarReceitaAsync(AtualizarReceitaDTO dto)
        {
            if (dto.IngredientesReceita == null || !dto.IngredientesReceita.Any())
            {
                return new ResultDto<DetalheReceitaDTO> { IsSucesso = false, Mensagem = "Uma receita deve conter pelo menos um ingrediente." };
            }

            try
            {
                // The recipe is looked up before the transaction begins, so a missing id returns
                // early without opening one.
                var receita = await _unitOfWork.ReceitaRPL.PegarReceitaIdAsync(dto.ReceitaID);

                if (receita == null)
                {
                    return new ResultDto<DetalheReceitaDTO> { IsSucesso = false, Mensagem = "Receita não encontrada." };
                }

                await _unitOfWork.BeginTransactionAsync();

                // The header fields are overwritten from the DTO without any merge, so a value
                // left empty in the DTO replaces the stored one.
                receita.NomeReceita = dto.NomeReceita;
                receita.DescricaoReceita = dto.DescricaoReceita;
                receita.TempoPreparo = dto.TempoPreparo;
                receita.FatiasReceita = dto.FatiasReceita;
                receita.ValorTotalReceita = dto.ValorTotalReceita;
                receita.ValorUnitarioFatia = dto.ValorUnitarioFatia;
                receita.CatalogoReceitaID = dto.CatalogoID;

                // Map of the rows as loaded, built before any removal or addition so later lookups
                // see only rows that already existed; a repeated IngredienteReceitaID in the
                // loaded rows would make ToDictionary throw and land in the catch.
                var ingredientesExistentes = receita.ReceitaIngredientes.ToDictionary(i => i.IngredienteReceitaID, i => i);
                // Only non-empty ids count as references to existing rows; items with Guid.Empty
                // are treated as new.
                var idsDto = dto.IngredientesReceita
                    .Where(x => x.IngredienteReceitaID != Guid.Empty)
                    .Select(x => x.IngredienteReceitaID)
                    .ToHashSet();

                //Remove ingredientes
                foreach (var ingrediente in receita.ReceitaIngredientes.Where(i => !idsDto.Contains(i.IngredienteReceitaID)).ToList())
                {
                    // Each loaded row whose id the DTO does not mention is passed to the
                    // repository for removal. The loop walks a ToList snapshot, so it does not
                    // enumerate a collection that could change while it runs.
                    _unitOfWork.ReceitaRPL.RemoverEntidadeTransaction(ingrediente);
                }

                // Example: the stored rows are A and B, and the DTO holds A plus one item with an
                // empty id. Then B is removed, A is updated in place, and one new row is added.
                foreach (var ingredienteDto in dto.IngredientesReceita)
                {
                    // A non-empty id that matches no loaded row falls through to the else branch
                    // and is added as a new row, not rejected.
                    if (ingredienteDto.IngredienteReceitaID != Guid.Empty &&
                        ingredientesExistentes.TryGetValue(ingredienteDto.IngredienteReceitaID, out var existente))
                    {
                        // Only DataAtualizacao is touched on updated rows; DataCriacao keeps its
                        // stored value.
                        existente.DataAtualizacao = DateTime.UtcNow;
                        existente.IngredienteID = ingredienteDto.IngredienteID;
                        existente.UnidadeMedidaID = ingredienteDto.UnidadeMedidaID;
                        existente.ValorIngrediente = ingredienteDto.ValorIngrediente;
                        existente.QuantidadeIngrediente = ingredienteDto.QuantidadeIngrediente;
                        _unitOfWork.ReceitaRPL.AtualizarEntidadeTransaction(existente);
                    }
                    else
                    {
                        // New rows get ReceitaID and IsActive set here; no IngredienteReceitaID is
                        // assigned in this code.
                        var novo = new Tb_IngredientesReceita
                        {
                            ReceitaID = receita.ReceitaID,
                            IngredienteID = ingredienteDto.IngredienteID,
                            UnidadeMedidaID = ingredienteDto.UnidadeMedidaID,
                            QuantidadeIngrediente = ingredienteDto.QuantidadeIngrediente,
                            ValorIngrediente = ingredienteDto.ValorIngrediente,
                            DataCriacao = DateTime.UtcNow,
                            IsActive = true
                        };

                        // Adding to the navigation collection is how the new row is attached; no
                        // separate repository call is made for it.
                        receita.ReceitaIngredientes.Add(novo);
                    }
                }

                // Segurança extra: bloqueia se a remoção final deixar a receita sem ingredientes.
                var quantidadeRestante = receita.ReceitaIngredientes.Count(i => _unitOfWork.ReceitaRPL.VerificarEntidadeTransaction(i));
                // The count covers every row still in ReceitaIngredientes, including ones just
                // added, for which VerificarEntidadeTransaction returns true. A result of zero
                // rolls back the open transaction, so none of the changes above are saved.
                if (quantidadeRestante <= 0)
                {
                    await _unitOfWork.RollbackAsync();
                    return new ResultDto<DetalheReceitaDTO>
                    {
                        IsSucesso = false,
                        Mensagem = "A atualização removeria todos os ingredientes. Uma receita deve conter pelo menos um ingrediente."
                    };
                }

                // Salva no banco de dados
                await _unitOfWork.SaveChangesAsync();

                // The reload below happens after the commit, so the returned DTO reflects what the
                // database holds instead of the in-memory entities.
                await _unitOfWork.CommitAsync();

                // NoTracking read, fetched by the same ReceitaID, supplies the related catalog,
                // ingredient and unit names that the DTO needs.
                var receitaCarregada = await _unitOfWork.ReceitaRPL.PegarReceitaIdNoTrackingAsync(receita.ReceitaID);

                // The catalog name falls back to an empty string, while the ingredient and unit
                // names stay null when their related entity is absent.
                var receitaAtualizada = new DetalheReceitaDTO
                {
                    ReceitaID = receitaCarregada.ReceitaID,
                    NomeReceita = receitaCarregada.NomeReceita,
                    TempoPreparo = receitaCarregada.TempoPreparo,
                    NomeCatalogo = receitaCarregada.CatalogoReceita?.NomeCatalogo ?? string.Empty,
                    ValorTotalReceita = receitaCarregada.ValorTotalReceita,
                    ValorUnitarioFatia = receitaCarregada.ValorUnitarioFatia,
                    FatiasReceita = receitaCarregada.FatiasReceita,
                    DescricaoReceita = receitaCarregada.DescricaoReceita,
                    DataCriacao = receitaCarregada.DataCriacao,
                    IngredientesReceita = receitaCarregada.ReceitaIngredientes.Select(i => new DetalheIngredientesReceitaDTO
                    {
                        IngredienteReceitaID = i.IngredienteReceitaID,
                        IngredienteID = i.IngredienteID,
                        NomeIngrediente = i.Ingrediente?.NomeIngrediente,
                        UnidadeMedidaID = i.UnidadeMedidaID,
                        UnidadeMedida = i.UnidadeMedida?.NomeUnidade,
                        QuantidadeIngrediente = i.QuantidadeIngrediente,
                        ValorIngrediente = i.ValorIngrediente,
                        DataCriacao = i.DataCriacao
                    }).ToList()
                };

                return new ResultDto<DetalheReceitaDTO>
                {
                    Data = receitaAtualizada,
                    IsSucesso = true,
                    Mensagem = "Receita atualizada com sucesso."
                };
            }
            catch (Exception ex)
            {
                // Reached for failures anywhere in the try, including the reload and mapping after
                // the commit.
                await _unitOfWork.RollbackAsync();
                return new ResultDto<DetalheReceitaDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Falha ao realizar a operação"
                };
            }

           
        }

        /// <summary>
        /// Read-only lookup by id that maps the recipe and its ingredients into the detail DTO; no
        /// transaction is used.
        /// </summary>
        public async Task<ResultDto<DetalheReceitaDTO>> ObterReceitaAsync(Guid receitaId)
        {
            var receita = await _unitOfWork.ReceitaRPL.PegarReceitaIdAsync(receitaId);

            // An unknown id gives IsSucesso false with Data left at its default.
            if (receita == null)
            {
                return new ResultDto<DetalheReceitaDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Receita não encontrada."
                };
            }

            var receitaDetalhe = new DetalheReceitaDTO
            {
                ReceitaID = receita.ReceitaID,
                NomeReceita = receita.NomeReceita,
                TempoPreparo = receita.TempoPreparo,
                NomeCatalogo = receita.CatalogoReceita?.NomeCatalogo ?? string.Empty,
                ValorTotalReceita = receita.ValorTotalReceita,
                ValorUnitarioFatia = receita.ValorUnitarioFatia,
                FatiasReceita = receita.FatiasReceita,
                DescricaoReceita = receita.DescricaoReceita,
                DataCriacao = receita.DataCriacao,
                IngredientesReceita = receita.ReceitaIngredientes.Select(i => new DetalheIngredientesReceitaDTO
                {
                    IngredienteReceitaID = i.IngredienteReceitaID,
                    NomeIngrediente = i.Ingrediente?.NomeIngrediente,
                    UnidadeMedidaID = i.UnidadeMedidaID,
                    UnidadeMedida = i.UnidadeMedida?.Sigla,
                    IngredienteID = i.IngredienteID,
                    QuantidadeIngrediente = i.QuantidadeIngrediente,
                    ValorIngrediente = i.ValorIngrediente,
                    DataCriacao = i.DataCriacao
                }).ToList()
            };

            return new ResultDto<DetalheReceitaDTO>
            {
                Data = receitaDetalhe,
                IsSucesso = true,
                Mensagem = "Receita carregada com sucesso."
            };
        }

        /// <summary>
        /// Lists the recipes of the company taken from the login result, each mapped with its full
        /// ingredient list.
        /// </summary>
        public async Task<ResultDto<List<DetalheReceitaDTO>>> ListarReceitasAsync()
        {
            var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
            // The company filter comes from login.EmpresaID; the DTO mapping below runs in memory
            // on whatever this call returns.
            var receitas = await _unitOfWork.ReceitaRPL.PegarListaReceitaAsync(login.EmpresaID);

            var lista = receitas.Select(r => new DetalheReceitaDTO
            {
                ReceitaID = r.ReceitaID,
                NomeReceita = r.NomeReceita,
                TempoPreparo = r.TempoPreparo,
                FatiasReceita = r.FatiasReceita,
                NomeCatalogo = r.CatalogoReceita?.NomeCatalogo ?? string.Empty,
                ValorTotalReceita = r.ValorTotalReceita,
                ValorUnitarioFatia = r.ValorUnitarioFatia,
                DescricaoReceita = r.DescricaoReceita,
                DataCriacao = r.DataCriacao,
                IngredientesReceita = r.ReceitaIngredientes.Select(i => new DetalheIngredientesReceitaDTO
                {
                    IngredienteID = i.IngredienteID,
                    IngredienteReceitaID = i.IngredienteReceitaID,
                    UnidadeMedidaID = i.UnidadeMedidaID,
                    NomeIngrediente = i.Ingrediente?.NomeIngrediente,
                    UnidadeMedida = i.UnidadeMedida?.NomeUnidade,
                    QuantidadeIngrediente = i.QuantidadeIngrediente,
                    ValorIngrediente = i.ValorIngrediente,
                    DataCriacao = i.DataCriacao
                }).ToList()
            }).ToList();

            // Always reports success, even when the list is empty.
            return new ResultDto<List<DetalheReceitaDTO>>
            {
                Data = lista,
                IsSucesso = true,
                Mensagem = "Lista de receitas carregada com sucesso."
            };
        }

        /// <summary>
        /// Deletes a recipe by id with one ExcluirDados call and a save; this method opens no
        /// transaction.
        /// </summary>
        public async Task<ResultDto<bool>> ExcluirReceitaAsync(Guid receitaId)
        {
            var receita = await _unitOfWork.ReceitaRPL.PegarReceitaIdAsync(receitaId);

            if (receita == null)
            {
                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Receita não encontrada."
                };
            }

            // The deletion is only staged here and is written to the database by the
            // SaveChangesAsync call that follows.
            _unitOfWork.ReceitaRPL.ExcluirDados(receita);
            await _unitOfWork.SaveChangesAsync();

            return new ResultDto<bool>
            {
                Data = true,
                IsSucesso = true,
                Mensagem = "Receita excluída com sucesso."
            };
        }


        /// <summary>
        /// Builds a short summary list for a dashboard and returns it together with a total count
        /// supplied by the repository.
        /// </summary>
        public async Task<(ResultListDto<DetalheReceitaDTO>, int)> PegarListaParaDashboardAsync()
        {
            // Data starts as an empty list so callers get a non-null list even on the failure
            // paths.
            var responseDTO = new ResultListDto<DetalheReceitaDTO>
            {
                Data = new List<DetalheReceitaDTO>()
            };

            int totalCount = 0;
            try
            {
                var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();
                // Unlike the list method, this query is keyed by the login's UsuarioID, not by
                // EmpresaID.
                var receitas = await _unitOfWork.ReceitaRPL.PegarListaReceitasParaDashboardAsync(login.UsuarioID);

                // Item2 is passed through as the total count, separate from how many items Item1
                // holds.
                totalCount = receitas.Item2;

                if (receitas.Item1.Count > 0)
                {
                    foreach (var receita in receitas.Item1)
                    {
                        // Only identity, name, slices, description, catalog name and creation date
                        // are filled; values, preparation time and ingredients stay at their
                        // defaults.
                        responseDTO.Data.Add(new DetalheReceitaDTO
                        {
                            ReceitaID = receita.ReceitaID,
                            NomeReceita = receita.NomeReceita,
                            FatiasReceita = receita.FatiasReceita,
                            DescricaoReceita = receita.DescricaoReceita,
                            NomeCatalogo = receita.CatalogoReceita?.NomeCatalogo ?? string.Empty,
                            DataCriacao = receita.DataCriacao
                        });
                    }
                    responseDTO.IsSucesso = true;
                    responseDTO.Mensagem = "Sucesso";
                }
                else
                {
                    // An empty result counts as a failure here, though the total count read above
                    // is still returned.
                    responseDTO.IsSucesso = false;
                    responseDTO.Mensagem = "Nenhum dado encontrado";
                    return (responseDTO, totalCount);
                }
            }
            catch (Exception ex)
            {
                responseDTO.IsSucesso = false;
                // On an exception the exception text becomes the message, and the count keeps
                // whatever value it had when the failure occurred: 0 if it happened before Item2
                // was read.
                responseDTO.Mensagem = ex.Message;
            }

            return (responseDTO, totalCount);
        }
    }
}
