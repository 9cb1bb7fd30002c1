/*
 * Creates, updates, reads, lists and deletes product records, wrapping each outcome in a ResultDto
 * that carries a success flag and a message; a missing product or recipe yields a failure result
 * rather than an exception. All data access goes through the injected unit of work: repository
 * calls stage work, and SaveChangesAsync is called afterwards in each write path. Every product
 * belongs to a recipe, so the recipe is looked up before creating a product or moving it to
 * another recipe. Listing is scoped to the company of the latest login record.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.Shared;
using DoceFinance_Service.DTOs;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.Produto;
using DoceFinance_Service.IService;
using FluentValidation;
using static System.Net.Mime.MediaTypeNames;

namespace DoceFinance_Service.Service
{
    
    public class ProdutoService : IProdutoService
    {
        private readonly IUnitOfWork _unitOfWork;
        public ProdutoService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Looks up the recipe first so no product is staged with a ReceitaID that the recipe
        /// repository cannot find. The product ID is generated here with Guid.NewGuid and returned
        /// in Data once saving completes.
        /// </summary>
        public async Task<ResultDto<Guid>> CriarProdutoAsync(CriarProdutoDTO dto)
        {
            var receita = await _unitOfWork.ReceitaRPL.PegarReceitaIdAsync(dto.ReceitaID);

            if (receita == null)
            {
                return new ResultDto<Guid>
                {
                    IsSucesso = false,
                    Mensagem = "Receita associada não encontrada."
                };
            }

            var novoProduto = new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                ReceitaID = dto.ReceitaID,
                NomeProduto = dto.NomeProduto,
                ValorPorFatia = dto.ValorPorFatia,
                DescricaoProduto = dto.DescricaoProduto,
                ValorTotalProduto = dto.ValorTotalProduto
            };

            // The new entity is staged first; the following SaveChangesAsync call writes it, and
            // Data is returned only after that call finishes.
            await _unitOfWork.ProdutoRPL.SalvarDadosAsync(novoProduto);
            await _unitOfWork.SaveChangesAsync();

            return new ResultDto<Guid>
            {
                Data = novoProduto.ProdutoID,
                IsSucesso = true,
                Mensagem = "Produto criado com sucesso."
            };
        }

        /// <summary>
        /// Partial update: a DTO field overwrites the stored value only when it is supplied. For
        /// example, NomeProduto "" and ValorPorFatia 0 leave both stored values untouched. As a
        /// result, this method cannot clear a text field or set a price to zero.
        /// </summary>
        public async Task<ResultDto<DetalheProdutoDTO>> AtualizarProdutoAsync(AtualizarProdutoDTO dto)
        {
            var produto = await _unitOfWork.ProdutoRPL.PegarProdutoPorIdAsync(dto.ProdutoID);

            if (produto == null)
            {
                return new ResultDto<DetalheProdutoDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Produto não encontrado."
                };
            }

            if (!string.IsNullOrWhiteSpace(dto.NomeProduto))
            {
                produto.NomeProduto = dto.NomeProduto;
            }

            if (!string.IsNullOrWhiteSpace(dto.DescricaoProduto))
            {
                produto.DescricaoProduto = dto.DescricaoProduto;
            }
            
            // Zero or negative amounts count as not supplied, for both the per-slice value and the
            // total value.
            if (dto.ValorPorFatia > 0)
            {
                produto.ValorPorFatia = dto.ValorPorFatia;
            }

            if (dto.ValorTotalProduto > 0)
            {
                produto.ValorTotalProduto = dto.ValorTotalProduto;
            }

            // An empty Guid, or the product's current recipe, skips the lookup. If the new recipe
            // does not exist, the method returns before SaveChangesAsync, so this call saves none
            // of the field changes made above.
            if (dto.ReceitaID != Guid.Empty && dto.ReceitaID != produto.ReceitaID)
            {
                var novaReceita = await _unitOfWork.ReceitaRPL.PegarReceitaIdAsync(dto.ReceitaID);
                if (novaReceita == null)
                {
                    return new ResultDto<DetalheProdutoDTO>
                    {
                        IsSucesso = false,
                        Mensagem = "Nova receita informada não existe."
                    };
                }
                produto.ReceitaID = novaReceita.ReceitaID;
                // Assigning the navigation property along with the ID lets the response below
                // report the new recipe's name without another query.
                produto.Receita = novaReceita;
            }

            // The update is staged without being awaited and is written by the SaveChangesAsync
            // that follows.
            _unitOfWork.ProdutoRPL.AtualizarDadosAsync(produto);
            await _unitOfWork.SaveChangesAsync();

            return new ResultDto<DetalheProdutoDTO>
            {
                Data = new DetalheProdutoDTO
                {
                    ProdutoID = produto.ProdutoID,
                    NomeProduto = produto.NomeProduto,
                    NomeReceita = produto.Receita?.NomeReceita,
                    ValorPorFatia = produto.ValorPorFatia,
                    ValorTotalProduto = produto.ValorTotalProduto,
                    DataCriacao = produto.DataCriacao
                },
                IsSucesso = true,
                Mensagem = "Produto atualizado com sucesso."
            };
        }

        public async Task<ResultDto<DetalheProdutoDTO>> ObterProdutoAsync(Guid produtoId)
        {
            var produto = await _unitOfWork.ProdutoRPL.PegarProdutoPorIdAsync(produtoId);

            if (produto == null)
            {
                return new ResultDto<DetalheProdutoDTO>
                {
                    IsSucesso = false,
                    Mensagem = "Produto não encontrado."
                };
            }

            return new ResultDto<DetalheProdutoDTO>
            {
                Data = new DetalheProdutoDTO
                {
                    ProdutoID = produto.ProdutoID,
                    NomeProduto = produto.NomeProduto,
                    ValorPorFatia = produto.ValorPorFatia,
                    NomeReceita = produto.Receita?.NomeReceita,
                    DescricaoProduto = produto.DescricaoProduto,
                    ValorTotalProduto = produto.ValorTotalProduto,
                    DataCriacao = produto.DataCriacao
                },
                IsSucesso = true,
                Mensagem = "Produto encontrado com sucesso."
            };
        }

        public async Task<ResultDto<List<DetalheProdutoDTO>>> ListarProdutosAsync()
        {
            // The company filter comes from the most recent login returned by the login
            // repository, not from a parameter. Which products are listed therefore depends on who
            // logged in last.
            var login = await _unitOfWork.LoginRPL.PegarUltimoLoginAsync();

            var listaProdutos = await _unitOfWork.ProdutoRPL.PegarListaProdutosAsync(login.EmpresaID);

            // Each entity is projected to a DTO. The recipe name comes from the Receita
            // navigation, which gives null when Receita is not loaded.
            var dtos = listaProdutos.Select(p => new DetalheProdutoDTO
            {
                ProdutoID = p.ProdutoID,
                DataCriacao = p.DataCriacao,
                NomeProduto = p.NomeProduto,
                ValorPorFatia = p.ValorPorFatia,
                NomeReceita = p.Receita?.NomeReceita,
                DescricaoProduto = p.DescricaoProduto,
                ValorTotalProduto = p.ValorTotalProduto
            }).ToList();

            return new ResultDto<List<DetalheProdutoDTO>>
            {
                Data = dtos,
                IsSucesso = true,
                Mensagem = "Lista de produtos carregada com sucesso."
            };
        }

        /// <summary>
        /// Data is true only after the product is found, removed and saved. When the product is not
        /// found, the result has IsSucesso false and Data left at its default of false.
        /// </summary>
        public async Task<ResultDto<bool>> ExcluirProdutoAsync(Guid produtoId)
        {
            var produto = await _unitOfWork.ProdutoRPL.PegarProdutoPorIdAsync(produtoId);

            if (produto == null)
            {
                return new ResultDto<bool>
                {
                    IsSucesso = false,
                    Mensagem = "Produto não encontrado."
                };
            }

            _unitOfWork.ProdutoRPL.ExcluirDados(produto);
            await _unitOfWork.SaveChangesAsync();

            return new ResultDto<bool>
            {
                Data = true,
                IsSucesso = true,
                Mensagem = "Produto excluído com sucesso."
            };
        }
    }
}
