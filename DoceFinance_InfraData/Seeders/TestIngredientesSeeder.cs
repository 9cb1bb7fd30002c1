/*
 * Adds one test ingredient to the first company found, but only when the ingredient table is
 * empty. It costs 1.00 for a purchase quantity of 1 in kilograms. It relies on earlier seeding: a
 * company and the units with Sigla G and KG must exist, or it throws InvalidOperationException
 * before writing anything.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace DoceFinance_InfraData.Seeders
{
	public static class TestIngredientesSeeder
	{
		public static void Seed(DoceContext context)
		{
			// An ingredient of any company counts, so running this again never adds a second copy.
			if (context.Ingredientes.Any())
				return;

			var timestamp = DateTime.Now;

			// With no ordering, the database decides which company is first.
			var empresa = context.Empresas.FirstOrDefault()
				?? throw new InvalidOperationException("Nenhuma empresa encontrada. Execute primeiro o DemoDataSeeder.");

			var unidadeMedidaG = context.UnidadeMedidas.FirstOrDefault(u => u.Sigla == "G");
			var unidadeMedidaKG = context.UnidadeMedidas.FirstOrDefault(u => u.Sigla == "KG");

			if (unidadeMedidaG == null || unidadeMedidaKG == null)
				throw new InvalidOperationException("Unidades de medida não encontradas. Execute primeiro o UnidadeMedidaSeeder.");

			// Both the usage unit and the purchase unit are KG, and both timestamps share one
			// value read once above.
			var ingrediente01 = new Tb_Ingredientes {
				IngredienteID = Guid.NewGuid(),
				NomeIngrediente = "Ingrediente Teste",
				DescricaoIngrediente = "Ingrediente para teste",
				CustoUnitario = 1.00m,
				CustoDeCompra = 1.00m,
				QuantidadeDeCompra = 1,
				EmpresaID = empresa.EmpresaID,
				UnidadeMedidaID = unidadeMedidaKG.UnidadeMedidaID,
				UnidadeMedidaCompraID = unidadeMedidaKG.UnidadeMedidaID 
			}; ingrediente01.DataCriacao = timestamp; ingrediente01.DataAtualizacao = timestamp; ingrediente01.IsActive = true;

			context.Ingredientes.Add(ingrediente01);
			context.SaveChanges();
		}
	}
}
