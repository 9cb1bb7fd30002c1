/*
 * Fills an empty unit-of-measure table with thirteen units in one batch. Each unit gets a new Guid
 * and its creation time. FatorConversao gives how many base units one of it holds, as each
 * description says: grams for mass, millilitres for volume and single items for counts. So 2 KG is
 * 2 × 1000 = 2000 G, and 3 CSOPA is 3 × 15 = 45 ML. The Sigla values G and KG are the ones the
 * ingredient seeder looks up, so this seeder must run before it.
 */
using DoceFinance_Domain.Model;
using DoceFinance_InfraData.DoceFinanceDbContext;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoceFinance_InfraData.Seeders
{
	public static class UnidadeMedidaSeeder
	{
		/// <summary>
		/// Only adds rows and never updates them, so a factor changed here reaches only a database
		/// whose unit table is still empty.
		/// </summary>
		public static void Seed(DoceContext context)
		{
			// Any existing row, even a single one, skips the whole batch, so a partly filled table
			// is never completed. Running this again never duplicates units.
			if (!context.UnidadeMedidas.Any())
			{
				// Pacote and Caixa have a factor of 1, like Unidade, so they count as one item.
				// DateTime.Now is read separately for each unit, so the creation times can differ
				// slightly. It gives local time, not UTC. Pitada has 0.5m, the only fractional
				// factor, so the factor must be a decimal. The spoon, cup and mug factors (5, 15,
				// 240, 350) are in millilitres. For example, 2 CHAV is 2 × 240 = 480 ML.
				context.UnidadeMedidas.AddRange(
					new Tb_UnidadeMedida
					{
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 1, Sigla = "PTC", NomeUnidade = "Pacote", DescricaoUnidade = "Medida utilizada para itens dentro de uma embalagem ou pacotes, como 1 pacote de leite, 1 caixa ou 1 embalagem.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida { 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 1, Sigla = "CX", NomeUnidade = "Caixa", DescricaoUnidade = "Medida utilizada para itens dentro de uma caixa, como 1 pacote de leite, 1 caixa ou 1 embalagem.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida { 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 1, Sigla = "UN", NomeUnidade = "Unidade", DescricaoUnidade = "Medida padrão utilizada para itens contados individualmente, como 1 bolo, 1 doce ou 1 embalagem.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida
					{ 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 1000, Sigla = "KG", NomeUnidade = "Quilograma", DescricaoUnidade = "Unidade de massa equivalente a 1000 gramas. Usada para medir grandes quantidades de ingredientes sólidos, como açúcar, farinha e arroz.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida
					{
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 1, Sigla = "G", NomeUnidade = "Grama", DescricaoUnidade = "Unidade de massa utilizada para pequenas quantidades de ingredientes sólidos. Muito usada em receitas para medir porções menores, como fermento e especiarias.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida
					{
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 1000, Sigla = "L", NomeUnidade = "Litro", DescricaoUnidade = "Unidade de volume equivalente a 1000 mililitros. Indicada para medir líquidos em maior escala, como leite, água e óleo.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida 
					{ 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 1, Sigla = "ML", NomeUnidade = "Mililitro", DescricaoUnidade = "Unidade de volume usada para pequenas quantidades de líquidos. Muito comum em receitas que exigem precisão, como essência de baunilha e corantes.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida 
					{ 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 12, Sigla = "DZ", NomeUnidade = "Dúzia", DescricaoUnidade = "Medida de contagem equivalente a 12 unidades. Frequentemente usada para itens como ovos, pães ou doces vendidos em quantidade padronizada.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida 
					{ 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 5, Sigla = "CCHÁ", NomeUnidade = "Colher de Chá", DescricaoUnidade = "Unidade de volume equivalente a aproximadamente 5 mililitros. Usada para pequenas quantidades de líquidos ou pós, como fermento e temperos.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida 
					{ 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 15, Sigla = "CSOPA", NomeUnidade = "Colher de Sopa", DescricaoUnidade = "Unidade de volume equivalente a aproximadamente 15 mililitros. Comum em receitas para medir líquidos e sólidos em pequena escala.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida 
					{ 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 240, Sigla = "CHAV", NomeUnidade = "Chávena", DescricaoUnidade = "Unidade de volume equivalente a cerca de 240 mililitros. Usada em receitas para medir ingredientes líquidos ou sólidos como açúcar, leite e farinha.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida
					{ 
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 350, Sigla = "CNC", NomeUnidade = "Caneca", DescricaoUnidade = "Unidade de volume equivalente a aproximadamente 350 mililitros. Muito usada em receitas caseiras e medidas informais.",
						DataCriacao = DateTime.Now
					},

					new Tb_UnidadeMedida
					{
						UnidadeMedidaID = Guid.NewGuid(),
						FatorConversao = 0.5m, Sigla = "PIT", NomeUnidade = "Pitada", DescricaoUnidade = "Medida muito pequena, equivalente a aproximadamente 0,5 mililitros. Utilizada para sal, especiarias e condimentos em pouca quantidade.",
						DataCriacao =  DateTime.Now
					});
				
				// The thirteen inserts are written in one SaveChanges call, and nothing is stored
				// before it runs.
				context.SaveChanges();
			}
		}
	}
}
