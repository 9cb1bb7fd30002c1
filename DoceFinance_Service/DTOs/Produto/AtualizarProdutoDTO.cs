/*
 * Input for updating a product tied to a recipe, with name, description, price per slice and total
 * value.
 */
using System;

namespace DoceFinance_Service.DTOs.Produto
{
    public class AtualizarProdutoDTO
    {
        public Guid ProdutoID { get; set; }
        public Guid ReceitaID { get; set; }
        public string? NomeProduto { get; set; }
        public decimal ValorPorFatia { get; set; }
        public string? DescricaoProduto { get; set; }
        public decimal ValorTotalProduto { get; set; }
    }
}
