/*
 * Fills an empty database with two complete demo bakeries. Each one gets a user, working-hours
 * finances, a licence, ingredients with stock, recipe catalogues, recipes with priced ingredient
 * lines, products, expenses, customers and one past login. Seed is the only method. It returns at
 * once when a company whose name contains the demo marker already exists. It throws before writing
 * anything if any of the five measurement units it needs is missing. Rows are built in memory with
 * client-generated Guid keys and saved step by step, and later steps copy keys from objects
 * created earlier. The local helper CreateIngredienteReceita shares the same context and
 * timestamp, and it converts each recipe quantity into the ingredient's own unit to price the
 * line.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.ModelEnums;
using DoceFinance_InfraData.DoceFinanceDbContext;
using BCrypt.Net;

namespace DoceFinance_InfraData.Seeders;

/// <summary>
/// The class has no fields, so a call works only through the DoceContext passed to Seed and nothing
/// is cached between calls. Once the first company pair exists, a repeated call relies on the
/// company-name check to avoid inserting a second set of demo rows.
/// </summary>
public static class DemoDataSeeder
{
    /// <summary>
    /// Seeds both demo companies and every dependent row in a fixed order: companies, users, user
    /// finances, licences, ingredients, stock, catalogues, recipes, recipe ingredients, products,
    /// expenses, customers and login sessions. Each step calls SaveChanges before the next, so
    /// parent rows are already stored before the rows that reference their keys are added.
    /// </summary>
    public static void Seed(DoceContext context)
    {
        // Verificar se já existe dados de demonstração (usando DoceFinance como identificador)
        if (context.Empresas.Any(e => e.NomeEmpresa.Contains("DoceFinance")))
            return;

        // One timestamp is captured here and reused for every DataCriacao and DataAtualizacao, so
        // all demo rows share the same creation time. The login sessions are also offset from this
        // value. It is local time because DateTime.Now is used, not UTC.
        var now = DateTime.Now;

        // Primeiro, buscar as unidades de medida
        var gramas = context.UnidadeMedidas.FirstOrDefault(u => u.Sigla == "G");
        // Each FirstOrDefault returns null when no row has that Sigla, and the check below catches
        // that. The comparison runs in the database, so whether letter case matters follows the
        // column's collation. The five unit entities loaded here stay tracked by the context. EF
        // Core's Find checks tracked entities first, so the Find calls in CreateIngredienteReceita
        // for these units are answered without another query.
        var kilogramas = context.UnidadeMedidas.FirstOrDefault(u => u.Sigla == "KG");
        // Litres are the stock and costing unit of only the two milk ingredients. Every recipe
        // line for those milks is written in ML instead, so the price of those lines depends on
        // both the L and the ML conversion factors.
        var litros = context.UnidadeMedidas.FirstOrDefault(u => u.Sigla == "L");
        // Millilitres are the own unit of Baunilha and Creme de Coco, and their recipe lines are
        // also written in ML. The same factor then sits above and below the division in
        // CreateIngredienteReceita and cancels, so the line value is just quantity times
        // CustoUnitario.
        var mililitros = context.UnidadeMedidas.FirstOrDefault(u => u.Sigla == "ML");
        // Units are used only for eggs, and every egg line is also written in UN. So an egg line
        // is worth its count times 0.15, for example 4 × 0.15 = 0.60.
        var unidades = context.UnidadeMedidas.FirstOrDefault(u => u.Sigla == "UN");

        // If any of the five units is missing, the method throws instead of seeding ingredients
        // without a unit. The check runs before anything is saved, so a later run seeds it all.
        if (gramas == null || kilogramas == null || litros == null || mililitros == null || unidades == null)
        {
            // The exception leaves Seed without touching the context, so nothing from this call is
            // stored. The message names the seeder that must run before this one, which fixes
            // their start-up order.
            throw new InvalidOperationException("Unidades de medida não encontradas. Execute primeiro o UnidadeMedidaSeeder.");
        }

        // 1. CRIAR EMPRESAS
        var empresaV1 = new Tb_Empresa
        {
            EmpresaID = Guid.NewGuid(),
            NomeEmpresa = "DoceFinanceV1",
            EmailEmpresa = "contato@docefinancev1.example",
            TelefoneEmpresa = "+351 123 456 789",
            DescricaoEmpresa = "Empresa de demonstração V1 - Especializada em doces tradicionais",
            ImagemEmpresa = "empresa_v1_logo.png"
        };
        // DataCriacao, DataAtualizacao and IsActive are set after the initializer. The effect is
        // the same as setting them inside it.
        empresaV1.DataCriacao = now;
        // Every seeded row that has both audit fields gets DataAtualizacao equal to DataCriacao,
        // so no demo row looks edited after it was created.
        empresaV1.DataAtualizacao = now;
        empresaV1.IsActive = true;

        // EmpresaID is set here on the client rather than left to the database. That lets the
        // following steps copy the key straight from the in-memory company object.
        var empresaV2 = new Tb_Empresa
        {
            EmpresaID = Guid.NewGuid(),
            NomeEmpresa = "DoceFinanceV2",
            EmailEmpresa = "contato@docefinancev2.example",
            TelefoneEmpresa = "+351 987 654 321",
            DescricaoEmpresa = "Empresa de demonstração V2 - Especializada em doces modernos",
            ImagemEmpresa = "empresa_v2_logo.png"
        };
        empresaV2.DataCriacao = now;
        empresaV2.DataAtualizacao = now;
        empresaV2.IsActive = true;

        // Both companies must be saved before users, licences, ingredients, catalogues, expenses
        // and customers are added, because all of those take EmpresaID from these two objects.
        context.Empresas.AddRange(empresaV1, empresaV2);
        // Both company names contain the marker the guard at the top looks for. Once this pair is
        // saved, every later call to Seed returns at the guard, including when a later step in
        // this call throws and leaves the dependent rows unstored.
        context.SaveChanges();

        // 2. CRIAR USUÁRIOS
        var usuarioV1 = new Tb_Usuario
        {
            UsuarioID = Guid.NewGuid(),
            Codigo = Guid.NewGuid(),
            Nome = "João Silva",
            UserName = "joao.silva",
            EmailUsuario = "joao@docefinancev1.example",
            SenhaUsuario = BCrypt.Net.BCrypt.HashPassword("123456"),
            EmpresaID = empresaV1.EmpresaID
        };
        // SenhaUsuario holds a BCrypt hash, not the plain password. HashPassword draws a new
        // random salt on each call, so the stored hash differs on every fresh seed even though the
        // input text is the same. Login code has to verify with BCrypt rather than compare
        // strings.
        usuarioV1.DataCriacao = now;
        usuarioV1.DataAtualizacao = now;
        usuarioV1.IsActive = true;

        // Codigo is a second Guid, generated separately from UsuarioID. Neither key is assigned by
        // the database, and each user is tied to exactly one company through EmpresaID.
        var usuarioV2 = new Tb_Usuario
        {
            UsuarioID = Guid.NewGuid(),
            Codigo = Guid.NewGuid(),
            Nome = "Maria Santos",
            UserName = "maria.santos",
            EmailUsuario = "maria@docefinancev2.example",
            SenhaUsuario = BCrypt.Net.BCrypt.HashPassword("654321"),
            EmpresaID = empresaV2.EmpresaID
        };
        // The second user follows the same pattern as the first and belongs only to empresaV2. The
        // two users share no keys or company.
        usuarioV2.DataCriacao = now;
        usuarioV2.DataAtualizacao = now;
        usuarioV2.IsActive = true;

        // Users need their company stored already. The finance rows and the login sessions below
        // copy UsuarioID from these two objects, so the users are saved before either of those is
        // built.
        context.Usuarios.AddRange(usuarioV1, usuarioV2);
        context.SaveChanges();

        // 3. CRIAR FINANÇAS PARA OS USUÁRIOS
        var financaV1 = new Tb_UsuarioFinanca
        {
            UsuarioFinancaID = Guid.NewGuid(),
            UsuarioID = usuarioV1.UsuarioID,
            HorasPorDia = 8,
            TotalDeHoras = 40,
            DiasDeTrabalho = 5,
            NumeroDeSemanas = 4,
            UsaMargemLucro = true,
            ValorPorHora = 15.50m,
            SalarioMensal = 2480.00m
        };
        // Worked numbers for user V1: 8 hours × 5 days = 40, which is TotalDeHoras. Then 40 × 4
        // weeks = 160 hours a month, and 160 × 15.50 = 2480.00, which matches SalarioMensal. These
        // figures are stored as literals and nothing here recomputes them, so changing one field
        // means updating the related ones by hand.
        financaV1.DataCriacao = now;
        financaV1.DataAtualizacao = now;
        financaV1.IsActive = true;

        // Worked numbers for user V2: 6 × 5 = 30 hours per week, then 30 × 4 = 120 hours per
        // month, and 120 × 18.75 = 2250.00 for SalarioMensal. This user has UsaMargemLucro set to
        // false, while V1 has it true, so the demo covers both settings.
        var financaV2 = new Tb_UsuarioFinanca
        {
            UsuarioFinancaID = Guid.NewGuid(),
            UsuarioID = usuarioV2.UsuarioID,
            HorasPorDia = 6,
            TotalDeHoras = 30,
            DiasDeTrabalho = 5,
            NumeroDeSemanas = 4,
            UsaMargemLucro = false,
            ValorPorHora = 18.75m,
            SalarioMensal = 2250.00m
        };
        financaV2.DataCriacao = now;
        financaV2.DataAtualizacao = now;
        financaV2.IsActive = true;

        // Each user gets exactly one finance row, linked only by UsuarioID. The login durations
        // further down repeat HorasPorDia as literal hour counts rather than reading these rows.
        context.UsuarioFinancas.AddRange(financaV1, financaV2);
        context.SaveChanges();

        // 4. CRIAR LICENÇAS PARA AS EMPRESAS
        var licencaV1 = new Tb_Licenca
        {
            LicencaID = Guid.NewGuid(),
            TipoLicenca = Enum_TipoLicenca.Ilimitada,
            NomeEmpresa = "DoceFinanceV1",
            SerieLicenca = "DFV1-2024-001",
            EmpresaID = empresaV1.EmpresaID
        };
        // NomeEmpresa on the licence is a literal copy of the company name, not read from
        // empresaV1. Renaming a demo company means editing both strings, and the new name must
        // still contain the guard's marker.
        licencaV1.DataCriacao = now;
        licencaV1.DataAtualizacao = now;
        // Both licences are marked as already assigned and carry their company's EmpresaID, so
        // each demo company starts with a licence in place.
        licencaV1.IsAtribuida = true;
        licencaV1.IsActive = true;

        // The two companies get different licence types, Ilimitada for V1 and LicencaVitalicia for
        // V2, so the demo data covers both enum values.
        var licencaV2 = new Tb_Licenca
        {
            LicencaID = Guid.NewGuid(),
            TipoLicenca = Enum_TipoLicenca.LicencaVitalicia,
            NomeEmpresa = "DoceFinanceV2",
            SerieLicenca = "DFV2-2024-002",
            EmpresaID = empresaV2.EmpresaID
        };
        licencaV2.DataCriacao = now;
        licencaV2.DataAtualizacao = now;
        licencaV2.IsAtribuida = true;
        licencaV2.IsActive = true;

        // Licences depend only on the companies, and no later step reads anything from them, so
        // their position in the sequence does not affect the steps below.
        context.Licencas.AddRange(licencaV1, licencaV2);
        context.SaveChanges();

        // 5. CRIAR INGREDIENTES PARA EMPRESA V1 (DOCES TRADICIONAIS)
        var ingredientesV1 = new List<Tb_Ingredientes>
        {
            new Tb_Ingredientes
            {
                // Each ingredient is bought in the same unit it is costed in (UnidadeMedidaID
                // equals UnidadeMedidaCompraID), with QuantidadeDeCompra 1 and CustoDeCompra equal
                // to CustoUnitario. That means purchase cost per unit and unit cost hold the same
                // number for every demo ingredient.
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Farinha de Trigo",
                DescricaoIngrediente = "Farinha de trigo tipo 65 para bolos",
                CustoUnitario = 0.85m,
                CustoDeCompra = 0.85m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Açúcar",
                DescricaoIngrediente = "Açúcar refinado branco",
                CustoUnitario = 1.20m,
                CustoDeCompra = 1.20m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Ovos",
                DescricaoIngrediente = "Ovos frescos de galinha",
                CustoUnitario = 0.15m,
                CustoDeCompra = 0.15m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = unidades.UnidadeMedidaID,
                UnidadeMedidaCompraID = unidades.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Leite",
                DescricaoIngrediente = "Leite integral fresco",
                CustoUnitario = 0.95m,
                CustoDeCompra = 0.95m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = litros.UnidadeMedidaID,
                UnidadeMedidaCompraID = litros.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Manteiga",
                DescricaoIngrediente = "Manteiga sem sal para confeitaria",
                CustoUnitario = 3.50m,
                CustoDeCompra = 3.50m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Fermento em Pó",
                DescricaoIngrediente = "Fermento químico em pó",
                CustoUnitario = 2.80m,
                CustoDeCompra = 2.80m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = gramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = gramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Baunilha",
                DescricaoIngrediente = "Extrato de baunilha natural",
                CustoUnitario = 8.50m,
                CustoDeCompra = 8.50m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = mililitros.UnidadeMedidaID,
                UnidadeMedidaCompraID = mililitros.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Canela",
                DescricaoIngrediente = "Canela em pó moída",
                CustoUnitario = 12.00m,
                CustoDeCompra = 12.00m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = gramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = gramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Nozes",
                DescricaoIngrediente = "Nozes descascadas e picadas",
                CustoUnitario = 15.50m,
                CustoDeCompra = 15.50m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Açúcar Mascavado",
                DescricaoIngrediente = "Açúcar mascavado orgânico",
                CustoUnitario = 2.40m,
                CustoDeCompra = 2.40m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV1.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // 6. CRIAR INGREDIENTES PARA EMPRESA V2 (DOCES MODERNOS)
        var ingredientesV2 = new List<Tb_Ingredientes>
        {
            new Tb_Ingredientes
            {
                // The V2 ingredient names must stay unique within this list, and so must the V1
                // names within theirs. The lists are later turned into dictionaries keyed by
                // NomeIngrediente, and ToDictionary throws on a duplicate key.
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Farinha de Amêndoa",
                DescricaoIngrediente = "Farinha de amêndoa para doces sem glúten",
                CustoUnitario = 12.50m,
                CustoDeCompra = 12.50m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Açúcar de Coco",
                DescricaoIngrediente = "Açúcar de coco orgânico",
                CustoUnitario = 8.90m,
                CustoDeCompra = 8.90m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Chocolate 70% Cacau",
                DescricaoIngrediente = "Chocolate amargo 70% cacau premium",
                CustoUnitario = 15.75m,
                CustoDeCompra = 15.75m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Creme de Coco",
                DescricaoIngrediente = "Creme de coco orgânico para veganos",
                CustoUnitario = 4.20m,
                CustoDeCompra = 4.20m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = mililitros.UnidadeMedidaID,
                UnidadeMedidaCompraID = mililitros.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Matcha em Pó",
                DescricaoIngrediente = "Matcha premium japonês grau ceremonial",
                CustoUnitario = 45.00m,
                CustoDeCompra = 45.00m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = gramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = gramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Agar-Agar",
                DescricaoIngrediente = "Agar-agar para gelatina vegetal",
                CustoUnitario = 18.50m,
                CustoDeCompra = 18.50m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = gramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = gramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Cacau em Pó",
                DescricaoIngrediente = "Cacau em pó 100% puro sem açúcar",
                CustoUnitario = 22.00m,
                CustoDeCompra = 22.00m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Leite de Amêndoa",
                DescricaoIngrediente = "Leite de amêndoa sem açúcar",
                CustoUnitario = 2.80m,
                CustoDeCompra = 2.80m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = litros.UnidadeMedidaID,
                UnidadeMedidaCompraID = litros.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Sementes de Chia",
                DescricaoIngrediente = "Sementes de chia orgânicas",
                CustoUnitario = 16.90m,
                CustoDeCompra = 16.90m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Ingredientes
            {
                IngredienteID = Guid.NewGuid(),
                NomeIngrediente = "Xilitol",
                DescricaoIngrediente = "Xilitol natural para adoçante",
                CustoUnitario = 25.00m,
                CustoDeCompra = 25.00m,
                QuantidadeDeCompra = 1m,
                EmpresaID = empresaV2.EmpresaID,
                UnidadeMedidaID = kilogramas.UnidadeMedidaID,
                UnidadeMedidaCompraID = kilogramas.UnidadeMedidaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // Ingredients must be saved before stock rows and recipe lines, since both take
        // IngredienteID from these objects.
        context.Ingredientes.AddRange(ingredientesV1);
        // Twenty ingredients are added, ten per company, and each is tied to its company through
        // EmpresaID. The recipe lines further down draw only from the list that belongs to the
        // recipe's own company.
        context.Ingredientes.AddRange(ingredientesV2);
        // IngredienteID values were set on the client, so the keys that the stock rows and recipe
        // lines copy from these objects are the same ones stored by this save.
        context.SaveChanges();

        // 5. CRIAR STOCK INGREDIENTES
        var stockIngredientesV1 = ingredientesV1.Select(ingrediente => new Tb_Stock_Ingrediente
        {
            StockIngredienteID = Guid.NewGuid(),
            IngredienteID = ingrediente.IngredienteID,
            QuantidadeStock = 10.0m,
            QuantidadeMinima = 2.0m,
            IsValidStock = true,
            DataCriacao = now,
            DataAtualizacao = now,
            IsActive = true
        }).ToList();

        // Every ingredient gets exactly one stock row, produced by projecting the ingredient list.
        // V1 ingredients start at 10 with a minimum of 2, and V2 ingredients start at 5 with a
        // minimum of 1, in each ingredient's own unit. Adding an ingredient to a list gives it a
        // stock row automatically.
        var stockIngredientesV2 = ingredientesV2.Select(ingrediente => new Tb_Stock_Ingrediente
        {
            StockIngredienteID = Guid.NewGuid(),
            IngredienteID = ingrediente.IngredienteID,
            QuantidadeStock = 5.0m,
            QuantidadeMinima = 1.0m,
            IsValidStock = true,
            DataCriacao = now,
            DataAtualizacao = now,
            IsActive = true
        }).ToList();

        // The stock rows set no EmpresaID; each one reaches its company only through
        // IngredienteID. With 10 against a minimum of 2, and 5 against 1, every row starts above
        // its minimum, which fits IsValidStock being true.
        context.Stock_Ingredientes.AddRange(stockIngredientesV1);
        context.Stock_Ingredientes.AddRange(stockIngredientesV2);
        // Nothing later in Seed reads these stock rows. Twenty rows are saved, one per ingredient.
        context.SaveChanges();

        // 6. CRIAR CATÁLOGOS DE RECEITAS - EMPRESA V1
        var catalogosV1 = new List<Tb_CatalogoReceita>
        {
            new Tb_CatalogoReceita
            {
                // Recipes and products below pick catalogues by list position (index 0, 1, 2), not
                // by name. Reordering or removing entries in either catalogue list silently moves
                // recipes to a different catalogue.
                CatalogoReceitaID = Guid.NewGuid(),
                NomeCatalogo = "Doces Tradicionais",
                DescricaoCatalogo = "Receitas tradicionais portuguesas",
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_CatalogoReceita
            {
                CatalogoReceitaID = Guid.NewGuid(),
                NomeCatalogo = "Bolos de Aniversário",
                DescricaoCatalogo = "Bolos especiais para celebrações",
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_CatalogoReceita
            {
                CatalogoReceitaID = Guid.NewGuid(),
                NomeCatalogo = "Doces de Natal",
                DescricaoCatalogo = "Especialidades natalícias tradicionais",
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // CATÁLOGOS DE RECEITAS - EMPRESA V2
        var catalogosV2 = new List<Tb_CatalogoReceita>
        {
            new Tb_CatalogoReceita
            {
                // For V2, index 0 is the modern catalogue, index 1 the vegan one and index 2 the
                // gluten-free one. Three of the V2 recipes point at index 1.
                CatalogoReceitaID = Guid.NewGuid(),
                NomeCatalogo = "Doces Modernos",
                DescricaoCatalogo = "Receitas modernas e inovadoras",
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_CatalogoReceita
            {
                CatalogoReceitaID = Guid.NewGuid(),
                NomeCatalogo = "Doces Veganos",
                DescricaoCatalogo = "Receitas 100% veganas e saudáveis",
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_CatalogoReceita
            {
                CatalogoReceitaID = Guid.NewGuid(),
                NomeCatalogo = "Doces Sem Glúten",
                DescricaoCatalogo = "Receitas sem glúten para intolerantes",
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // Six catalogues are added, three per company. They must be stored before the recipes,
        // whose CatalogoReceitaID values are read from these two lists by index.
        context.CatalogoReceitas.AddRange(catalogosV1);
        context.CatalogoReceitas.AddRange(catalogosV2);
        context.SaveChanges();

        // 7. CRIAR RECEITAS - EMPRESA V1 (DOCES TRADICIONAIS)
        var receitasV1 = new List<Tb_Receita>
        {
            new Tb_Receita
            {
                // ValorTotalReceita and ValorUnitarioFatia are literals. They are not derived from
                // the recipe-ingredient rows created later. ValorUnitarioFatia is the total
                // divided by FatiasReceita, rounded to cents: 1.66 / 12 = 0.138, which gives 0.14.
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Bolo de Laranja",
                DescricaoReceita = "Bolo tradicional de laranja com cobertura",
                TempoPreparo = TimeSpan.FromMinutes(45),
                FatiasReceita = 12m,
                ValorTotalReceita = 1.66m,
                ValorUnitarioFatia = 0.14m,
                EmpresaID = empresaV1.EmpresaID,
                CatalogoReceitaID = catalogosV1[0].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Pão de Ló",
                DescricaoReceita = "Pão de ló tradicional português",
                TempoPreparo = TimeSpan.FromMinutes(30),
                FatiasReceita = 16m,
                ValorTotalReceita = 1.35m,
                ValorUnitarioFatia = 0.08m,
                EmpresaID = empresaV1.EmpresaID,
                CatalogoReceitaID = catalogosV1[0].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Bolo de Aniversário Chocolate",
                DescricaoReceita = "Bolo de aniversário com chocolate e chantilly",
                TempoPreparo = TimeSpan.FromHours(1.5),
                FatiasReceita = 20m,
                ValorTotalReceita = 3.34m,
                ValorUnitarioFatia = 0.17m,
                EmpresaID = empresaV1.EmpresaID,
                CatalogoReceitaID = catalogosV1[1].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Rabanadas",
                DescricaoReceita = "Rabanadas tradicionais de Natal",
                TempoPreparo = TimeSpan.FromMinutes(20),
                FatiasReceita = 8m,
                ValorTotalReceita = 0.87m,
                ValorUnitarioFatia = 0.11m,
                EmpresaID = empresaV1.EmpresaID,
                CatalogoReceitaID = catalogosV1[2].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Aletria",
                DescricaoReceita = "Aletria tradicional portuguesa",
                TempoPreparo = TimeSpan.FromMinutes(25),
                FatiasReceita = 10m,
                ValorTotalReceita = 0.67m,
                ValorUnitarioFatia = 0.07m,
                EmpresaID = empresaV1.EmpresaID,
                CatalogoReceitaID = catalogosV1[2].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // RECEITAS - EMPRESA V2 (DOCES MODERNOS)
        var receitasV2 = new List<Tb_Receita>
        {
            new Tb_Receita
            {
                // Same rule for V2: 6.98 / 8 = 0.8725, stored as 0.87. Likewise 2.21 / 4 = 0.5525
                // is stored as 0.55 for the chia pudding.
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Cheesecake de Chocolate",
                DescricaoReceita = "Cheesecake moderno com chocolate 70% cacau",
                TempoPreparo = TimeSpan.FromHours(2),
                FatiasReceita = 8m,
                ValorTotalReceita = 6.98m,
                ValorUnitarioFatia = 0.87m,
                EmpresaID = empresaV2.EmpresaID,
                CatalogoReceitaID = catalogosV2[0].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Brownie Vegano",
                DescricaoReceita = "Brownie vegano com cacau e nozes",
                TempoPreparo = TimeSpan.FromMinutes(40),
                FatiasReceita = 12m,
                ValorTotalReceita = 5.50m,
                ValorUnitarioFatia = 0.46m,
                EmpresaID = empresaV2.EmpresaID,
                CatalogoReceitaID = catalogosV2[1].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Mousse de Matcha",
                DescricaoReceita = "Mousse de matcha com agar-agar",
                TempoPreparo = TimeSpan.FromMinutes(35),
                FatiasReceita = 6m,
                ValorTotalReceita = 1.08m,
                ValorUnitarioFatia = 0.18m,
                EmpresaID = empresaV2.EmpresaID,
                CatalogoReceitaID = catalogosV2[1].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Torta de Amêndoa",
                DescricaoReceita = "Torta sem glúten com farinha de amêndoa",
                TempoPreparo = TimeSpan.FromMinutes(50),
                FatiasReceita = 10m,
                ValorTotalReceita = 5.00m,
                ValorUnitarioFatia = 0.50m,
                EmpresaID = empresaV2.EmpresaID,
                CatalogoReceitaID = catalogosV2[2].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Receita
            {
                ReceitaID = Guid.NewGuid(),
                NomeReceita = "Pudim de Chia",
                DescricaoReceita = "Pudim de chia com leite de amêndoa",
                TempoPreparo = TimeSpan.FromMinutes(15),
                FatiasReceita = 4m,
                ValorTotalReceita = 2.21m,
                ValorUnitarioFatia = 0.55m,
                EmpresaID = empresaV2.EmpresaID,
                CatalogoReceitaID = catalogosV2[1].CatalogoReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // Recipes must be saved before recipe-ingredient rows and products, which reference
        // ReceitaID.
        context.Receitas.AddRange(receitasV1);
        // The same rounding rule applies to the other V1 recipes: 1.35 / 16 = 0.084375 is stored
        // as 0.08, 3.34 / 20 = 0.167 as 0.17, 0.87 / 8 = 0.10875 as 0.11, and 0.67 / 10 = 0.067 as
        // 0.07. TempoPreparo is a TimeSpan, so FromHours(1.5) on the birthday cake means 90
        // minutes.
        context.Receitas.AddRange(receitasV2);
        // The remaining V2 recipes also match the rule: 5.50 / 12 = 0.4583 is stored as 0.46, 1.08
        // / 6 = 0.18 and 5.00 / 10 = 0.50. Ten recipes are saved in all, five per company.
        context.SaveChanges();

        // 8. CRIAR INGREDIENTES DAS RECEITAS
        var ingredientesReceitas = new List<Tb_IngredientesReceita>();
        // Lookups below use the Portuguese ingredient names exactly as spelled above, including
        // accents. A renamed ingredient makes the dictionary indexer throw KeyNotFoundException.
        var ingredientesDictV1 = ingredientesV1.ToDictionary(i => i.NomeIngrediente);
        // There is one dictionary per company, so a V1 recipe can only be given V1 ingredients and
        // a V2 recipe only V2 ones; the other company's names are not in the dictionary being
        // indexed. Keys use the default string comparer, which is ordinal and case-sensitive, so
        // letter case and accents must match exactly.
        var ingredientesDictV2 = ingredientesV2.ToDictionary(i => i.NomeIngrediente);

        // Ingredientes para Bolo de Laranja (V1)
        var boloLaranja = receitasV1.First(r => r.NomeReceita == "Bolo de Laranja");
        // The unit passed for each line is the unit the quantity is written in, and it can differ
        // from the ingredient's own unit. For example, flour is stocked in KG but used here in G.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(boloLaranja, ingredientesDictV1["Farinha de Trigo"], gramas, 300m),
            CreateIngredienteReceita(boloLaranja, ingredientesDictV1["Açúcar"], gramas, 200m),
            CreateIngredienteReceita(boloLaranja, ingredientesDictV1["Ovos"], unidades, 4m),
            CreateIngredienteReceita(boloLaranja, ingredientesDictV1["Leite"], mililitros, 200m),
            CreateIngredienteReceita(boloLaranja, ingredientesDictV1["Manteiga"], gramas, 100m),
            CreateIngredienteReceita(boloLaranja, ingredientesDictV1["Fermento em Pó"], gramas, 10m)
        });

        // Ingredientes para Pão de Ló (V1)
        var paoLo = receitasV1.First(r => r.NomeReceita == "Pão de Ló");
        // First throws InvalidOperationException when no recipe has the given name, so each name
        // written in these lookups must match a NomeReceita above exactly. The egg line uses UN
        // for both line and ingredient, so its value is 6 × 0.15 = 0.90.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(paoLo, ingredientesDictV1["Farinha de Trigo"], gramas, 250m),
            CreateIngredienteReceita(paoLo, ingredientesDictV1["Açúcar"], gramas, 200m),
            CreateIngredienteReceita(paoLo, ingredientesDictV1["Ovos"], unidades, 6m)
        });

        // Ingredientes para Bolo de Aniversário Chocolate (V1)
        var boloAniversario = receitasV1.First(r => r.NomeReceita == "Bolo de Aniversário Chocolate");
        // Five eggs give 5 × 0.15 = 0.75. The vanilla line is written in ML, vanilla's own unit,
        // so it is worth 10 × 8.50 = 85.00. The nuts are priced per KG but measured here in G, so
        // that line depends on both conversion factors.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(boloAniversario, ingredientesDictV1["Farinha de Trigo"], gramas, 300m),
            CreateIngredienteReceita(boloAniversario, ingredientesDictV1["Açúcar Mascavado"], gramas, 200m),
            CreateIngredienteReceita(boloAniversario, ingredientesDictV1["Manteiga"], gramas, 150m),
            CreateIngredienteReceita(boloAniversario, ingredientesDictV1["Ovos"], unidades, 5m),
            CreateIngredienteReceita(boloAniversario, ingredientesDictV1["Baunilha"], mililitros, 10m),
            CreateIngredienteReceita(boloAniversario, ingredientesDictV1["Nozes"], gramas, 80m)
        });

        // Ingredientes para Rabanadas (V1)
        var rabanadas = receitasV1.First(r => r.NomeReceita == "Rabanadas");
        // Three eggs give 3 × 0.15 = 0.45, and 5 G of cinnamon, which is priced per G, gives 5 ×
        // 12.00 = 60.00. The milk line is in ML against milk stocked in L, so its value comes
        // through the L and ML factors.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(rabanadas, ingredientesDictV1["Açúcar"], gramas, 100m),
            CreateIngredienteReceita(rabanadas, ingredientesDictV1["Canela"], gramas, 5m),
            CreateIngredienteReceita(rabanadas, ingredientesDictV1["Leite"], mililitros, 250m),
            CreateIngredienteReceita(rabanadas, ingredientesDictV1["Ovos"], unidades, 3m)
        });

        // Ingredientes para Aletria (V1)
        var aletria = receitasV1.First(r => r.NomeReceita == "Aletria");
        // Cinnamon is again measured in its own unit: 4 × 12.00 = 48.00. The 500 ML of milk is
        // converted into litres before it is priced.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(aletria, ingredientesDictV1["Leite"], mililitros, 500m),
            CreateIngredienteReceita(aletria, ingredientesDictV1["Açúcar"], gramas, 120m),
            CreateIngredienteReceita(aletria, ingredientesDictV1["Canela"], gramas, 4m)
        });

        // Ingredientes para Cheesecake de Chocolate (V2)
        var cheesecake = receitasV2.First(r => r.NomeReceita == "Cheesecake de Chocolate");
        // The coconut cream line is in ML, its own unit, so it is worth 250 × 4.20 = 1050.00. The
        // flour, sugar and chocolate lines are in G against ingredients priced per KG, so their
        // values depend on the G and KG factors.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(cheesecake, ingredientesDictV2["Farinha de Amêndoa"], gramas, 200m),
            CreateIngredienteReceita(cheesecake, ingredientesDictV2["Açúcar de Coco"], gramas, 120m),
            CreateIngredienteReceita(cheesecake, ingredientesDictV2["Chocolate 70% Cacau"], gramas, 150m),
            CreateIngredienteReceita(cheesecake, ingredientesDictV2["Creme de Coco"], mililitros, 250m)
        });

        // Ingredientes para Brownie Vegano (V2)
        var brownie = receitasV2.First(r => r.NomeReceita == "Brownie Vegano");
        // None of the brownie's four lines uses its ingredient's own unit. Each value therefore
        // passes through two different conversion factors, G against KG or ML against L.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(brownie, ingredientesDictV2["Cacau em Pó"], gramas, 80m),
            CreateIngredienteReceita(brownie, ingredientesDictV2["Açúcar de Coco"], gramas, 120m),
            CreateIngredienteReceita(brownie, ingredientesDictV2["Farinha de Amêndoa"], gramas, 180m),
            CreateIngredienteReceita(brownie, ingredientesDictV2["Leite de Amêndoa"], mililitros, 150m)
        });

        // Ingredientes para Mousse de Matcha (V2)
        var mousse = receitasV2.First(r => r.NomeReceita == "Mousse de Matcha");
        // Both powders are measured in G, their own unit, so they are priced directly: 10 × 45.00
        // = 450.00 for matcha and 4 × 18.50 = 74.00 for agar-agar. Only the almond-milk line needs
        // conversion.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(mousse, ingredientesDictV2["Matcha em Pó"], gramas, 10m),
            CreateIngredienteReceita(mousse, ingredientesDictV2["Agar-Agar"], gramas, 4m),
            CreateIngredienteReceita(mousse, ingredientesDictV2["Leite de Amêndoa"], mililitros, 200m)
        });

        // Ingredientes para Torta de Amêndoa (V2)
        var torta = receitasV2.First(r => r.NomeReceita == "Torta de Amêndoa");
        // Farinha de Amêndoa, Açúcar de Coco and Leite de Amêndoa each appear in three V2 recipes.
        // Changing one of their costs changes the line values of all three recipes on the next
        // fresh seed, but it does not change the literal recipe totals.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(torta, ingredientesDictV2["Farinha de Amêndoa"], gramas, 220m),
            CreateIngredienteReceita(torta, ingredientesDictV2["Xilitol"], gramas, 90m)
        });

        // Ingredientes para Pudim de Chia (V2)
        var pudim = receitasV2.First(r => r.NomeReceita == "Pudim de Chia");
        // All three lines measure ingredients in a smaller unit than the one they are priced in:
        // chia and coconut sugar in G against KG, and almond milk in ML against L.
        ingredientesReceitas.AddRange(new[]
        {
            CreateIngredienteReceita(pudim, ingredientesDictV2["Sementes de Chia"], gramas, 60m),
            CreateIngredienteReceita(pudim, ingredientesDictV2["Leite de Amêndoa"], mililitros, 300m),
            CreateIngredienteReceita(pudim, ingredientesDictV2["Açúcar de Coco"], gramas, 40m)
        });

        // All recipe-ingredient rows for both companies are collected in one list and saved
        // together. Each line's ValorIngrediente is computed in CreateIngredienteReceita.
        context.IngredientesReceitas.AddRange(ingredientesReceitas);
        // Thirty-eight lines are saved, 22 for the five V1 recipes and 16 for the five V2 recipes.
        // Each line references both ReceitaID and IngredienteID, which is why recipes and
        // ingredients were saved in earlier steps.
        context.SaveChanges();

        // 9. CRIAR PRODUTOS
        var produtosV1 = new List<Tb_Produtos>
        {
            new Tb_Produtos
            {
                // Products are linked to recipes by list position (receitasV1[0] and so on), so
                // product order must match recipe order. ValorTotalProduto is ValorPorFatia times
                // the recipe's FatiasReceita: 2.50 × 12 = 30.00 here, 1.80 × 16 = 28.80 for Pão de
                // Ló, and 3.20 × 20 = 64.00 for the birthday cake.
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Bolo de Laranja (Fatia)",
                DescricaoProduto = "Fatia de bolo de laranja tradicional",
                ValorPorFatia = 2.50m,
                ValorTotalProduto = 30.00m,
                ReceitaID = receitasV1[0].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Pão de Ló (Fatia)",
                DescricaoProduto = "Fatia de pão de ló tradicional",
                ValorPorFatia = 1.80m,
                ValorTotalProduto = 28.80m,
                ReceitaID = receitasV1[1].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Bolo Aniversário (Fatia)",
                DescricaoProduto = "Fatia de bolo de aniversário com chocolate",
                ValorPorFatia = 3.20m,
                ValorTotalProduto = 64.00m,
                ReceitaID = receitasV1[2].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Rabanadas (Unidade)",
                DescricaoProduto = "Rabanada tradicional de Natal",
                ValorPorFatia = 1.50m,
                ValorTotalProduto = 12.00m,
                ReceitaID = receitasV1[3].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Aletria (Porção)",
                DescricaoProduto = "Porção de aletria tradicional",
                ValorPorFatia = 2.20m,
                ValorTotalProduto = 22.00m,
                ReceitaID = receitasV1[4].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // Same rule for V2: 4.75 × 8 = 38.00, 3.50 × 12 = 42.00, 5.20 × 6 = 31.20, 4.00 × 10 =
        // 40.00 and 3.80 × 4 = 15.20. Changing a recipe's FatiasReceita means recomputing the
        // matching product total by hand.
        var produtosV2 = new List<Tb_Produtos>
        {
            new Tb_Produtos
            {
                // No EmpresaID is set on products here. A product's link to a company runs only
                // through ReceitaID, so pointing a V2 product at a V1 recipe would move it to the
                // other company.
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Cheesecake Chocolate (Fatia)",
                DescricaoProduto = "Fatia de cheesecake de chocolate premium",
                ValorPorFatia = 4.75m,
                ValorTotalProduto = 38.00m,
                ReceitaID = receitasV2[0].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Brownie Vegano (Fatia)",
                DescricaoProduto = "Fatia de brownie vegano com cacau",
                ValorPorFatia = 3.50m,
                ValorTotalProduto = 42.00m,
                ReceitaID = receitasV2[1].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Mousse Matcha (Fatia)",
                DescricaoProduto = "Fatia de mousse de matcha",
                ValorPorFatia = 5.20m,
                ValorTotalProduto = 31.20m,
                ReceitaID = receitasV2[2].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Torta Amêndoa (Fatia)",
                DescricaoProduto = "Fatia de torta sem glúten de amêndoa",
                ValorPorFatia = 4.00m,
                ValorTotalProduto = 40.00m,
                ReceitaID = receitasV2[3].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Produtos
            {
                ProdutoID = Guid.NewGuid(),
                NomeProduto = "Pudim Chia (Porção)",
                DescricaoProduto = "Porção de pudim de chia vegano",
                ValorPorFatia = 3.80m,
                ValorTotalProduto = 15.20m,
                ReceitaID = receitasV2[4].ReceitaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // The last two V1 products follow the same rule: 1.50 × 8 = 12.00 for Rabanadas and 2.20 ×
        // 10 = 22.00 for Aletria. Some NomeProduto values say unit or portion rather than slice,
        // but the arithmetic still uses ValorPorFatia times FatiasReceita.
        context.Produtos.AddRange(produtosV1);
        context.Produtos.AddRange(produtosV2);
        // Products come after recipes because each ReceitaID must refer to a stored recipe. Ten
        // products are saved, exactly one for each recipe.
        context.SaveChanges();

        // 10. CRIAR DESPESAS
        var despesasV1 = new List<Tb_Despesas>
        {
            new Tb_Despesas
            {
                // Expenses mix fixed (IsDespesaFixa = true) and variable entries per company, so
                // that both kinds appear in the demo. Values are monthly amounts as described in
                // the text.
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Eletricidade",
                DescricaoDespesa = "Conta de eletricidade mensal",
                ValorDespesa = 120.00m,
                IsDespesaFixa = true,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Aluguel do Espaço",
                DescricaoDespesa = "Aluguel mensal do espaço de produção",
                ValorDespesa = 800.00m,
                IsDespesaFixa = true,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Água",
                DescricaoDespesa = "Conta de água mensal",
                ValorDespesa = 45.00m,
                IsDespesaFixa = true,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Gás",
                DescricaoDespesa = "Gás para fornos e fogões",
                ValorDespesa = 85.00m,
                IsDespesaFixa = true,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Embalagens",
                DescricaoDespesa = "Caixas e embalagens para produtos",
                ValorDespesa = 200.00m,
                IsDespesaFixa = false,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Limpeza",
                DescricaoDespesa = "Produtos de limpeza e higienização",
                ValorDespesa = 75.00m,
                IsDespesaFixa = false,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // Worked totals for V1 expenses: the fixed items add up to 120 + 800 + 45 + 85 = 1050.00,
        // the variable ones to 200 + 75 = 275.00, and all six to 1325.00.
        var despesasV2 = new List<Tb_Despesas>
        {
            new Tb_Despesas
            {
                // V2 reverses the mix: only two items are fixed, 150 + 200 = 350.00, while the
                // four variable ones add up to 300 + 500 + 180 + 120 = 1100.00, for a total of
                // 1450.00 across six expenses.
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Marketing Digital",
                DescricaoDespesa = "Custos com marketing online",
                ValorDespesa = 300.00m,
                IsDespesaFixa = false,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Equipamentos Premium",
                DescricaoDespesa = "Manutenção de equipamentos de alta qualidade",
                ValorDespesa = 150.00m,
                IsDespesaFixa = true,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Ingredientes Premium",
                DescricaoDespesa = "Ingredientes orgânicos e especiais",
                ValorDespesa = 500.00m,
                IsDespesaFixa = false,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Certificações",
                DescricaoDespesa = "Certificações orgânicas e veganas",
                ValorDespesa = 200.00m,
                IsDespesaFixa = true,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Consultoria Nutricional",
                DescricaoDespesa = "Consultoria para receitas saudáveis",
                ValorDespesa = 180.00m,
                IsDespesaFixa = false,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Despesas
            {
                DespesaID = Guid.NewGuid(),
                NomeDespesa = "Embalagens Ecológicas",
                DescricaoDespesa = "Embalagens biodegradáveis e sustentáveis",
                ValorDespesa = 120.00m,
                IsDespesaFixa = false,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // Expenses depend only on their company's EmpresaID, and nothing later in Seed reads them.
        // Twelve rows are saved, six per company.
        context.Despesas.AddRange(despesasV1);
        context.Despesas.AddRange(despesasV2);
        context.SaveChanges();

        // 11. CRIAR CLIENTES EMPRESA V1 (CLIENTES TRADICIONAIS)
        var clientesV1 = new List<Tb_Clientes>
        {
            new Tb_Clientes
            {
                // Only this customer has an alternative phone number. The other customers leave
                // TelefoneAlternativoCliente unset, which exercises the empty case.
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Ana Costa",
                MoradaCliente = "Rua das Flores, 123, Lisboa",
                TelefoneCliente = "+351 912 345 678",
                TelefoneAlternativoCliente = "+351 213 456 789",
                DataDeNascimento = new DateTime(1985, 3, 15),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Fiel,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Carlos Mendes",
                MoradaCliente = "Avenida da Liberdade, 456, Porto",
                TelefoneCliente = "+351 923 456 789",
                DataDeNascimento = new DateTime(1978, 7, 22),
                ClassificacaoCliente = Enum_ClassificacaoCliente.VIP,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Maria Silva",
                MoradaCliente = "Rua da Paz, 789, Braga",
                TelefoneCliente = "+351 934 567 890",
                DataDeNascimento = new DateTime(1965, 12, 3),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Fiel,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "João Ferreira",
                MoradaCliente = "Avenida Central, 321, Coimbra",
                TelefoneCliente = "+351 945 678 901",
                DataDeNascimento = new DateTime(1990, 8, 17),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Novo,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Isabel Santos",
                MoradaCliente = "Rua do Comércio, 654, Aveiro",
                TelefoneCliente = "+351 956 789 012",
                DataDeNascimento = new DateTime(1972, 4, 25),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Inativo,
                EmpresaID = empresaV1.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // CLIENTES EMPRESA V2 (CLIENTES MODERNOS)
        var clientesV2 = new List<Tb_Clientes>
        {
            new Tb_Clientes
            {
                // Some V2 customer phone numbers repeat those of V1 customers. Nothing in this
                // seeder requires phone numbers to be unique.
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Sofia Almeida",
                MoradaCliente = "Rua da República, 789, Braga",
                TelefoneCliente = "+351 934 567 890",
                DataDeNascimento = new DateTime(1992, 11, 8),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Novo,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Pedro Rodrigues",
                MoradaCliente = "Praça do Comércio, 321, Coimbra",
                TelefoneCliente = "+351 945 678 901",
                DataDeNascimento = new DateTime(1988, 5, 14),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Fiel,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Carla Oliveira",
                MoradaCliente = "Rua da Saúde, 147, Porto",
                TelefoneCliente = "+351 967 890 123",
                DataDeNascimento = new DateTime(1995, 2, 28),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Fiel,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Ricardo Pereira",
                MoradaCliente = "Avenida da Liberdade, 852, Lisboa",
                TelefoneCliente = "+351 978 901 234",
                DataDeNascimento = new DateTime(1983, 9, 12),
                ClassificacaoCliente = Enum_ClassificacaoCliente.VIP,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Teresa Martins",
                MoradaCliente = "Rua da Felicidade, 369, Faro",
                TelefoneCliente = "+351 989 012 345",
                DataDeNascimento = new DateTime(1987, 6, 30),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Novo,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            },
            new Tb_Clientes
            {
                ClienteID = Guid.NewGuid(),
                NomeCliente = "Miguel Costa",
                MoradaCliente = "Praça da Alegria, 741, Viseu",
                TelefoneCliente = "+351 990 123 456",
                DataDeNascimento = new DateTime(1991, 1, 15),
                ClassificacaoCliente = Enum_ClassificacaoCliente.Fiel,
                EmpresaID = empresaV2.EmpresaID,
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            }
        };

        // Eleven customers are saved, five for V1 and six for V2. ClassificacaoCliente and
        // IsActive are set independently, so the V1 customer classified Inativo still has IsActive
        // true. Birth dates are built with new DateTime, which gives DateTimeKind.Unspecified,
        // while the audit fields carry local time from DateTime.Now.
        context.Clientes.AddRange(clientesV1);
        context.Clientes.AddRange(clientesV2);
        context.SaveChanges();

        // 12. CRIAR SESSÕES DE LOGIN
        var loginsV1 = new List<Tb_Login>
        {
            new Tb_Login
            {
                // Each user gets one closed past session: IsActive is false and DataLogout is set.
                // The session length matches the user's HorasPorDia, which is 8 hours for V1 and 6
                // for V2, and it starts 7 days (V1) or 3 days (V2) before the shared timestamp.
                LoginID = Guid.NewGuid(),
                UsuarioID = usuarioV1.UsuarioID,
                EmpresaID = empresaV1.EmpresaID,
                DataLogin = now.AddDays(-7),
                DataLogout = now.AddDays(-7).AddHours(8),
                IsActive = false
            }
        };

        // V2's single session begins three days before the shared timestamp and ends six hours
        // later. Like V1's, it is stored as already logged out.
        var loginsV2 = new List<Tb_Login>
        {
            new Tb_Login
            {
                // Unlike the other rows, the login rows get no DataCriacao or DataAtualizacao in
                // this method. Each one pairs a user with that user's own company.
                LoginID = Guid.NewGuid(),
                UsuarioID = usuarioV2.UsuarioID,
                EmpresaID = empresaV2.EmpresaID,
                DataLogin = now.AddDays(-3),
                DataLogout = now.AddDays(-3).AddHours(6),
                IsActive = false
            }
        };

        // Logins come last because each one references both a stored user and a stored company.
        // Two rows are saved in total.
        context.Logins.AddRange(loginsV1);
        context.Logins.AddRange(loginsV2);
        // This is the final save. Each earlier step committed on its own SaveChanges, so if this
        // one throws, every previously saved row stays in the database unless the caller wraps
        // Seed in a transaction. The company-name guard then makes later calls return early.
        context.SaveChanges();

        // This local function captures the shared timestamp for its audit fields. ValorIngrediente
        // is CustoUnitario × quantidade rounded to 2 decimals, with the quantity brought to the
        // ingredient's unit by both units' conversion factors. For example, 4 eggs at 0.15 gives
        // 0.60, and 300 G of flour at 0.85 per KG gives 0.26.
        Tb_IngredientesReceita CreateIngredienteReceita(
            Tb_Receita receita, 
            Tb_Ingredientes ingrediente, 
            Tb_UnidadeMedida unidade, 
            decimal quantidade)
        {
            // Math.Round on decimal uses banker's rounding by default, so a product ending exactly
            // in a half cent rounds to the even cent.
            return new Tb_IngredientesReceita
            {
                IngredienteReceitaID = Guid.NewGuid(),
                ReceitaID = receita.ReceitaID,
                IngredienteID = ingrediente.IngredienteID,
                UnidadeMedidaID = unidade.UnidadeMedidaID,
                QuantidadeIngrediente = quantidade,
                ValorIngrediente = Math.Round(ingrediente.CustoUnitario * quantidade * unidade.FatorConversao
                    / context.UnidadeMedidas.Find(ingrediente.UnidadeMedidaID)!.FatorConversao, 2),
                DataCriacao = now,
                DataAtualizacao = now,
                IsActive = true
            };
        }
    }
}
