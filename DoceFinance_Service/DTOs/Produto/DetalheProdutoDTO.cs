/*
 * Output view of a product that shows the recipe name instead of its ID, plus creation time, price
 * per slice and total value.
 */
using System;

namespace DoceFinance_Service.DTOs.Produto
{
    public class DetalheProdutoDTO
    {
        public Guid ProdutoID { get; set; }
        public string? NomeReceita { get; set; }
        public string? NomeProduto { get; set; }
        public string? DescricaoProduto { get; set; }
        public DateTime DataCriacao { get; set; }
        public decimal ValorPorFatia { get; set; }
        public decimal ValorTotalProduto { get; set; }
    }
}
