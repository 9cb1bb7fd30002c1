/*
 * Supplies nine ready-made HTML fragments of Portuguese help text for a recipe costing workflow:
 * measurement units, packaging, quantity per recipe, unit price, purchase price, stock,
 * preparation time, monthly hours and the hourly labour rate. Everything is a public const string
 * on one static class, so there is no state, no instance and no call order; a caller reads a field
 * and hands the markup to something that renders HTML. Every fragment opens with the same font
 * wrapper and a header card bordered in #1A4F8B, with all styling inline. The worked examples
 * chain: price over quantity gives unit price, and costs over hours times preparation time give
 * labour cost.
 */
namespace DoceFinance_MVVM.Utils
{
    /// <summary>
    /// Only constants live here, and each one is a C# raw string literal. The whitespace in front
    /// of the closing triple quote is stripped from every line, so each fragment starts at column
    /// zero whether its constant is indented 12 or 16 spaces. Any content line indented less than
    /// its closing quote fails to compile. Double quotes inside the HTML need no escaping, but a
    /// run of three quotes would need a longer delimiter. Because these are const, other assemblies
    /// copy the text at compile time and only see edits after they are rebuilt. Amounts use
    /// Portuguese formatting: 2.500 is two thousand five hundred and 0,10 is one tenth.
    /// </summary>
    public static class TipsUtils
    {
        /// <summary>
        /// Explains choosing the unit in which an ingredient is measured in a recipe, advising the
        /// smallest one: g over kg, ml over litres, and units for eggs. Its example buys 25 kg of
        /// flour for 2.500 Kz and uses 300 g. The automatic cost it promises works out as 2.500 ÷
        /// 25.000 g = 0,10 Kz per gram, and 0,10 × 300 g = 30 Kz. The 0,10 Kz/g figure reappears in
        /// PrecoUnitario and the 2.500 Kz total in PrecoDeCompra. Editing one of these examples
        /// leaves the three fragments out of step unless all are changed together.
        /// </summary>
        public const string Unidade = """
            <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                    <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Unidade de Medida</h2>
                    <p style="margin: 0; font-size: 14px; color: #6B7280;">Define como cada ingrediente será quantificado na receita</p>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Como Funciona</h3>
                    <p style="margin: 0 0 16px 0; font-size: 14px;">Você compra em grandes quantidades, mas usa pequenas porções:</p>
                    
                    <div style="background: #F9FAFB; padding: 16px; border-radius: 6px; margin-bottom: 16px;">
                        <div style="display: grid; gap: 8px;">
                            <div><strong style="color: #1A4F8B;">Compra:</strong> 25 kg de farinha por 2.500 Kz</div>
                            <div><strong style="color: #1A4F8B;">Usa:</strong> apenas 300g na receita</div>
                            <div><strong style="color: #1A4F8B;">Unidade:</strong> gramas (g)</div>
                        </div>
                    </div>
                    
                    <div style="background: #EFF6FF; padding: 12px; border-radius: 6px; border: 1px solid #DBEAFE;">
                        <p style="margin: 0; font-size: 13px; color: #1E40AF;"><strong>Dica:</strong> Sempre escolha a menor unidade possível (g ao invés de kg) para maior precisão.</p>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Exemplos Práticos</h3>
                    <div style="display: grid; gap: 8px; font-size: 14px;">
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">
                            <strong>Farinha:</strong> gramas (g) - mesmo comprando em kg
                        </div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">
                            <strong>Leite:</strong> mililitros (ml) - mesmo comprando em litros
                        </div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">
                            <strong>Ovos:</strong> unidades - quantidade exata usada
                        </div>
                    </div>
                </div>

                <div style="background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;">
                    <p style="margin: 0; font-size: 14px; color: #0C4A6E;"><strong>Resultado:</strong> O sistema calculará automaticamente quanto custam os 300g usados na receita, baseado no preço dos 25kg comprados.</p>
                </div>
            </div>
            """;

        /// <summary>
        /// Explains the three packaging fields: the purchase form (pacote, caixa, dúzia, garrafa),
        /// the unit inside the package (g, ml, unidades), and how many of those units one package
        /// holds. The section numbers 1 to 3 are typed into the headings, so adding or reordering a
        /// section means renumbering by hand. The closing example divides the package price by the
        /// count inside: a dúzia of 12 eggs at 3.600 Kz gives 3.600 ÷ 12 = 300 Kz per egg. By the
        /// same rule, the 5 kg rice pacote at 5.000 Kz gives 5.000 ÷ 5.000 g = 1 Kz per gram. Its
        /// lines sit four spaces deeper, matched by a deeper closing quote.
        /// </summary>
        public const string UnidadeIngrediente = """
                <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                    <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                        <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Unidade e Forma de Compra</h2>
                        <p style="margin: 0; font-size: 14px; color: #6B7280;">
                            Aqui você define <strong>como o ingrediente é comprado</strong> e <strong>o que vem dentro de cada embalagem</strong>.
                        </p>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">1. Forma de Compra (ou Unidade Principal)</h3>
                        <p style="margin: 0 0 12px 0; font-size: 14px;">
                            É a forma como o produto é adquirido no mercado. Pode ser um <strong>pacote</strong>, <strong>caixa</strong>, <strong>dúzia</strong>, <strong>garrafa</strong> ou outro tipo de embalagem.
                        </p>
                        
                        <div style="background: #F9FAFB; padding: 14px; border-radius: 6px; margin-bottom: 12px;">
                            <div style="display: grid; gap: 8px;">
                                <div><strong style="color: #1A4F8B;">Exemplo:</strong> Compra um <strong>pacote</strong> de arroz por 5.000 Kz</div>
                                <div>O pacote contém <strong>5 kg</strong> de arroz</div>
                            </div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">2. Unidade da Embalagem</h3>
                        <p style="margin: 0 0 12px 0; font-size: 14px;">
                            Indica o que existe dentro da embalagem principal. Pode ser <strong>gramas (g)</strong>, <strong>mililitros (ml)</strong>, <strong>unidades</strong> ou outro tipo de medida.
                        </p>

                        <div style="background: #F9FAFB; padding: 14px; border-radius: 6px; margin-bottom: 12px;">
                            <div style="display: grid; gap: 8px;">
                                <div><strong>Exemplo 1:</strong> Caixa com 12 garrafas de refrigerante</div>
                                <div><strong>Exemplo 2:</strong> Pacote com 1.000 g de farinha</div>
                                <div><strong>Exemplo 3:</strong> Dúzia com 12 ovos</div>
                            </div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">3. Quantidade por Embalagem</h3>
                        <p style="margin: 0 0 12px 0; font-size: 14px;">
                            Informe quantas <strong>unidades da embalagem</strong> existem dentro da forma de compra principal.
                        </p>

                        <div style="background: #F9FAFB; padding: 14px; border-radius: 6px; margin-bottom: 12px;">
                            <div style="display: grid; gap: 8px;">
                                <div><strong>Exemplo 1:</strong> 1 caixa contém 12 garrafas</div>
                                <div><strong>Exemplo 2:</strong> 1 pacote contém 1.000 g</div>
                                <div><strong>Exemplo 3:</strong> 1 dúzia contém 12 unidades</div>
                            </div>
                        </div>
                    </div>

                    <div style="background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;">
                        <p style="margin: 0 0 12px 0; font-size: 14px; color: #0C4A6E;">
                            <strong>Resultado:</strong> O sistema calculará automaticamente o <strong>preço unitário de cada item</strong> com base nas informações da <strong>Unidade da Embalagem</strong> e do preço da forma de compra.
                        </p>
                        <div style="background: #E0F2FE; padding: 12px; border-radius: 6px;">
                            <p style="margin: 0; font-size: 13px; color: #075985;">
                                <strong>Exemplo:</strong> Se uma dúzia (12 unidades) de ovos custa <strong>3.600 Kz</strong>, o sistema calcula automaticamente que <strong>cada ovo custa 300 Kz</strong>.
                            </p>
                        </div>
                    </div>
                </div>
                """;

        /// <summary>
        /// Explains entering the amount of an ingredient used to make the recipe once, not the
        /// amount bought. It gives a four-step numbered measuring routine and a chocolate cake
        /// example: 250 g flour, 200 g sugar, 3 eggs and 100 g butter. The closing amber box warns
        /// that 200 g versus 250 g matters; at the 0,10 Kz/g flour price shown in PrecoUnitario,
        /// that 50 g gap is 5 Kz per recipe. Unlike Unidade and PrecoUnitario, it ends on an amber
        /// warning card rather than a light blue result card. The quoted golden-rule sentence uses
        /// plain double quotes, which the raw literal accepts unescaped.
        /// </summary>
        public const string Quantidade = """
            <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                    <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Quantidade Necessária</h2>
                    <p style="margin: 0; font-size: 14px; color: #6B7280;">Quanto do ingrediente você precisa para fazer uma porção da receita</p>
                </div>

                <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE; margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;">Regra de Ouro</h3>
                    <p style="margin: 0; font-size: 14px; font-style: italic;">"Quanto deste ingrediente vou usar para fazer esta receita uma única vez?"</p>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Processo Recomendado</h3>
                    <div style="display: grid; gap: 8px;">
                        <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                            <strong>1.</strong> Prepare a receita normalmente
                        </div>
                        <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                            <strong>2.</strong> Meça cada ingrediente antes de usar
                        </div>
                        <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                            <strong>3.</strong> Anote as quantidades exatas utilizadas
                        </div>
                        <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                            <strong>4.</strong> Registre no sistema os valores anotados
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Exemplo: Bolo de Chocolate</h3>
                    <div style="background: #F9FAFB; padding: 16px; border-radius: 6px;">
                        <div style="display: grid; gap: 8px; font-size: 14px;">
                            <div><strong style="color: #1A4F8B;">Farinha:</strong> 250g (não 1kg que você comprou)</div>
                            <div><strong style="color: #1A4F8B;">Açúcar:</strong> 200g (não o pacote inteiro)</div>
                            <div><strong style="color: #1A4F8B;">Ovos:</strong> 3 unidades (quantidade exata)</div>
                            <div><strong style="color: #1A4F8B;">Manteiga:</strong> 100g (porção necessária)</div>
                        </div>
                    </div>
                </div>

                <div style="background: #FEF3C7; padding: 16px; border-radius: 6px; border: 1px solid #F59E0B;">
                    <p style="margin: 0; font-size: 14px; color: #92400E;"><strong>Importante:</strong> Seja preciso! A diferença entre 200g e 250g pode impactar significativamente no custo final.</p>
                </div>
            </div>
            """;

        /// <summary>
        /// Explains unit price as total price divided by total quantity, shown in a centred formula
        /// card, followed by three worked cases stated in the smallest unit. Flour: 2.500 Kz ÷
        /// 25.000 g = 0,10 Kz/g. Milk: 1.000 Kz ÷ 5.000 ml = 0,20 Kz/ml. Eggs: 900 Kz ÷ 30 = 30 Kz
        /// each. Converting before dividing is what turns 25 kg into 25.000 g and 5 litres into
        /// 5.000 ml; dividing by 25 instead would give 100 Kz/kg. The ÷ sign and the accented words
        /// are non-ASCII, so the source file must stay in an encoding the compiler reads correctly.
        /// </summary>
        public const string PrecoUnitario = """
            <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                    <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Preço Unitário</h2>
                    <p style="margin: 0; font-size: 14px; color: #6B7280;">Valor de uma única unidade do ingrediente - base para cálculos precisos</p>
                </div>

                <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE; margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;">Fórmula</h3>
                    <div style="background: white; padding: 12px; border-radius: 4px; text-align: center; font-weight: 600; color: #1A4F8B;">
                        Preço Unitário = Preço Total ÷ Quantidade Total
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Exemplos Práticos</h3>
                    
                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Farinha</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div style="margin-bottom: 4px;"><strong>Comprou:</strong> 25 kg por 2.500 Kz</div>
                            <div style="margin-bottom: 4px;"><strong>Cálculo:</strong> 2.500 ÷ 25.000g</div>
                            <div style="color: #1A4F8B; font-weight: 600;"><strong>Resultado:</strong> 0,10 Kz/g</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Leite</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div style="margin-bottom: 4px;"><strong>Comprou:</strong> 5 litros por 1.000 Kz</div>
                            <div style="margin-bottom: 4px;"><strong>Cálculo:</strong> 1.000 ÷ 5.000ml</div>
                            <div style="color: #1A4F8B; font-weight: 600;"><strong>Resultado:</strong> 0,20 Kz/ml</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Ovos</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div style="margin-bottom: 4px;"><strong>Comprou:</strong> 30 ovos por 900 Kz</div>
                            <div style="margin-bottom: 4px;"><strong>Cálculo:</strong> 900 ÷ 30</div>
                            <div style="color: #1A4F8B; font-weight: 600;"><strong>Resultado:</strong> 30 Kz/unidade</div>
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Dicas Importantes</h3>
                    <div style="display: grid; gap: 8px; font-size: 14px;">
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Use a menor unidade (Kz/g em vez de Kz/kg)</div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Considere descontos no preço final</div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Inclua todos os impostos pagos</div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Atualize regularmente os preços</div>
                    </div>
                </div>

                <div style="background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;">
                    <p style="margin: 0; font-size: 14px; color: #0C4A6E;"><strong>Resultado:</strong> Com o preço unitário correto, o sistema calcula automaticamente o custo de qualquer quantidade usada nas receitas.</p>
                </div>
            </div>
            """;

        /// <summary>
        /// Explains that the purchase price to enter is the full amount paid: base price plus taxes
        /// and freight, minus discounts, listed as ✓ items on green cards. The three scenarios add
        /// up as follows: 2.340 + 160 = 2.500 Kz; 15.000 − 750 + 500 = 14.750 Kz, where 750 is 5%
        /// of 15.000; and 1.200 + 300 + 50 = 1.550 Kz. The closing amber example spreads 200 Kz of
        /// ignored freight over 50 cakes, 200 ÷ 50 = 4 Kz per cake, then scales it to 1000 cakes, 4
        /// × 1000 = 4.000 Kz. The market total of 2.500 Kz matches the flour price used in Unidade
        /// and PrecoUnitario.
        /// </summary>
        public const string PrecoDeCompra = """
            <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                    <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Preço de Compra Real</h2>
                    <p style="margin: 0; font-size: 14px; color: #6B7280;">Valor total e real que você pagou ao adquirir o ingrediente</p>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">O Que Incluir</h3>
                    <div style="display: grid; gap: 8px; font-size: 14px;">
                        <div style="padding: 8px; background: #ECFDF5; border-radius: 4px; border-left: 3px solid #10B981;">
                            ✓ Preço do produto (valor base)
                        </div>
                        <div style="padding: 8px; background: #ECFDF5; border-radius: 4px; border-left: 3px solid #10B981;">
                            ✓ Impostos e taxas (se aplicável)
                        </div>
                        <div style="padding: 8px; background: #ECFDF5; border-radius: 4px; border-left: 3px solid #10B981;">
                            ✓ Frete ou transporte (se você pagou)
                        </div>
                        <div style="padding: 8px; background: #ECFDF5; border-radius: 4px; border-left: 3px solid #10B981;">
                            ✓ Descontos aplicados (valor final menor)
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Cenários Comuns</h3>
                    
                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Compra no Mercado</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div>Nota fiscal: 2.340 Kz (25kg farinha)</div>
                            <div>Transporte: 160 Kz (mototáxi)</div>
                            <div style="color: #1A4F8B; font-weight: 600; margin-top: 4px;">Total: 2.500 Kz</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Compra no Fornecedor</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div>Preço do produto: 15.000 Kz</div>
                            <div>Desconto de 5%: -750 Kz</div>
                            <div>Frete: 500 Kz</div>
                            <div style="color: #1A4F8B; font-weight: 600; margin-top: 4px;">Total: 14.750 Kz</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Compra Online</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div>Produto: 1.200 Kz</div>
                            <div>Taxa de entrega: 300 Kz</div>
                            <div>Taxa de pagamento: 50 Kz</div>
                            <div style="color: #1A4F8B; font-weight: 600; margin-top: 4px;">Total: 1.550 Kz</div>
                        </div>
                    </div>
                </div>

                <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE; margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;">Por Que É Importante</h3>
                    <p style="margin: 0; font-size: 14px;">Precisão nos custos = Lucro real! Se você não incluir todos os custos, estará vendendo com prejuízo sem saber.</p>
                </div>

                <div style="background: #FEF3C7; padding: 16px; border-radius: 6px; border: 1px solid #F59E0B;">
                    <h4 style="color: #92400E; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Exemplo Real</h4>
                    <p style="margin: 0; font-size: 13px; color: #92400E;">Ignora frete de 200 Kz em ingredientes para 50 bolos = 4 Kz por bolo perdidos. Em 1000 bolos = 4.000 Kz de prejuízo!</p>
                </div>
            </div>
            """;

        /// <summary>
        /// Explains recording the stock of an ingredient on hand in the small unit, so 10 kg of
        /// sugar is entered as 10.000 g. Its cases add on purchase, 3 kg + 5 kg = 8.000 g, and
        /// subtract on use, 5.000 g − 3 × 200 g = 4.400 g. It shows two alert messages as quoted
        /// example text: a low-stock one in amber and an out-of-stock one in red. The line saying
        /// 500 g is enough for 2 cakes implies 250 g of flour per cake, the same figure as the cake
        /// in Quantidade. The tip list names FIFO, first in, first out.
        /// </summary>
        public const string QuantidadeParaStock = """
                <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                    <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                        <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Controle de Estoque</h2>
                        <p style="margin: 0; font-size: 14px; color: #6B7280;">Total de ingrediente que você realmente possui disponível para usar</p>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Objetivos do Controle</h3>
                        <div style="display: grid; gap: 8px; font-size: 14px;">
                            <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Evitar desperdício - saber exatamente o que tem</div>
                            <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Planejar compras - quando o estoque está baixo</div>
                            <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Calcular quantas receitas podem ser feitas</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Como Registrar</h3>
                        
                        <div style="margin-bottom: 16px;">
                            <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Compra Nova</h4>
                            <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                                <div>Comprou: 10 kg de açúcar</div>
                                <div>Registrar: 10.000g no estoque</div>
                                <div style="color: #1A4F8B;">Sistema calcula: quantas receitas podem ser feitas</div>
                            </div>
                        </div>

                        <div style="margin-bottom: 16px;">
                            <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Adição ao Estoque</h4>
                            <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                                <div>Tinha: 3 kg de farinha</div>
                                <div>Comprou mais: 5 kg de farinha</div>
                                <div style="color: #1A4F8B;">Registrar: 8.000g total no estoque</div>
                            </div>
                        </div>

                        <div style="margin-bottom: 16px;">
                            <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Uso de Ingredientes</h4>
                            <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                                <div>Estoque inicial: 5.000g de açúcar</div>
                                <div>Fez 3 bolos: cada um usa 200g</div>
                                <div style="color: #1A4F8B;">Estoque atual: 4.400g restantes</div>
                            </div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Alertas Automáticos</h3>
                        <div style="background: #FEF3C7; padding: 12px; border-radius: 4px; margin-bottom: 8px;">
                            <div style="color: #92400E; font-size: 13px; font-weight: 600;">Estoque Baixo</div>
                            <div style="color: #92400E; font-size: 12px;">"Restam apenas 500g de farinha - suficiente para 2 bolos"</div>
                        </div>
                        <div style="background: #FEE2E2; padding: 12px; border-radius: 4px;">
                            <div style="color: #B91C1C; font-size: 13px; font-weight: 600;">Estoque Esgotado</div>
                            <div style="color: #B91C1C; font-size: 12px;">"Açúcar em falta! Impossível fazer mais receitas"</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Dicas de Gestão</h3>
                        <div style="display: grid; gap: 8px; font-size: 14px;">
                            <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Atualize sempre após cada compra ou uso</div>
                            <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Considere perdas (ingredientes que estragaram)</div>
                            <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Use FIFO: primeiro que entra, primeiro que sai</div>
                            <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Monitore validades para evitar desperdícios</div>
                        </div>
                    </div>

                    <div style="background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;">
                        <h4 style="color: #0C4A6E; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Benefício Final</h4>
                        <p style="margin: 0; font-size: 14px; color: #0C4A6E;">Controle total! Saberá quantos pratos pode fazer, quando comprar e nunca ficará sem estoque no meio de um pedido importante.</p>
                    </div>
                </div>
                """;

        /// <summary>
        /// Explains the optional preparation time step and the two pricing modes the text names:
        /// ingredients plus time cost, or only a profit margin on ingredients. The cake steps sum
        /// to 10 + 15 + 45 + 20 + 40 = 130 minutes, shown as 2h 10min. The labour line converts
        /// that to 130 ÷ 60 ≈ 2,1667 h; multiplied by 2.000 Kz/h this gives ≈ 4.333,3, printed
        /// rounded as 4.333 Kz. Each step row uses flex with space-between so the label and minutes
        /// sit at opposite ends, and the TOTAL row adds a top border. The closing 💡 lies outside
        /// the basic multilingual plane and takes two UTF-16 code units.
        /// </summary>
        public const string TempoPreparo = """
                <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                    <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                        <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Tempo de Preparo</h2>
                        <p style="margin: 0; font-size: 14px; color: #6B7280;">
                            Esta etapa é <strong>opcional</strong>. Use-a se quiser que o sistema calcule também o <strong>custo da mão de obra</strong> com base no tempo gasto na produção.
                        </p>
                    </div>

                    <div style="background: #FEF3C7; padding: 16px; border-radius: 6px; border: 1px solid #F59E0B; margin-bottom: 20px;">
                        <h3 style="color: #92400E; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;">Duas Formas de Calcular o Preço</h3>
                        <div style="font-size: 14px; color: #92400E;">
                            <div style="margin-bottom: 4px;">• <strong>Com Tempo de Preparo:</strong> o sistema soma o custo dos ingredientes + o custo do tempo gasto</div>
                            <div>• <strong>Somente com Margem:</strong> o sistema ignora o tempo e usa apenas a margem de lucro sobre o custo dos ingredientes</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Como Medir o Tempo</h3>
                        <div style="display: grid; gap: 8px;">
                            <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                                <strong>1.</strong> Use um cronômetro ou o celular
                            </div>
                            <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                                <strong>2.</strong> Comece a contar desde a primeira etapa do preparo
                            </div>
                            <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                                <strong>3.</strong> Inclua tudo: preparação, mistura, cozimento, finalização e limpeza
                            </div>
                            <div style="padding: 10px; background: #F9FAFB; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                                <strong>4.</strong> Pare quando o produto estiver totalmente pronto
                            </div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Exemplo: Bolo de Chocolate</h3>
                        <div style="background: #F9FAFB; padding: 16px; border-radius: 6px;">
                            <div style="display: grid; gap: 8px; font-size: 13px;">
                                <div style="display: flex; justify-content: space-between;">
                                    <span>Separar ingredientes</span>
                                    <span style="font-weight: 600; color: #1A4F8B;">10 min</span>
                                </div>
                                <div style="display: flex; justify-content: space-between;">
                                    <span>Misturar massa</span>
                                    <span style="font-weight: 600; color: #1A4F8B;">15 min</span>
                                </div>
                                <div style="display: flex; justify-content: space-between;">
                                    <span>Assar no forno</span>
                                    <span style="font-weight: 600; color: #1A4F8B;">45 min</span>
                                </div>
                                <div style="display: flex; justify-content: space-between;">
                                    <span>Fazer cobertura</span>
                                    <span style="font-weight: 600; color: #1A4F8B;">20 min</span>
                                </div>
                                <div style="display: flex; justify-content: space-between;">
                                    <span>Finalizar e limpar</span>
                                    <span style="font-weight: 600; color: #1A4F8B;">40 min</span>
                                </div>
                                <div style="display: flex; justify-content: space-between; padding-top: 8px; margin-top: 8px; border-top: 2px solid #1A4F8B;">
                                    <span style="font-weight: 600;">TOTAL</span>
                                    <span style="font-weight: 600; color: #1A4F8B;">2h 10min</span>
                                </div>
                            </div>
                        </div>
                    </div>

                    <div style="margin-bottom: 20px;">
                        <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Como o Sistema Usa Esse Tempo</h3>
                        <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE;">
                            <div style="font-size: 14px; margin-bottom: 12px;">Se o seu custo de mão de obra for <strong>2.000 Kz/hora</strong> e o preparo durar <strong>2h10min</strong>:</div>
                            <div style="background: white; padding: 12px; border-radius: 4px; text-align: center; font-weight: 600; color: #1A4F8B; margin-bottom: 12px;">
                                Custo do tempo = 2h10min × 2.000 Kz = 4.333 Kz
                            </div>
                            <div style="font-size: 13px;">
                                <div><strong>Modo com tempo:</strong> o sistema soma esse valor ao custo dos ingredientes</div>
                                <div><strong>Modo só margem:</strong> o sistema ignora o tempo e usa apenas a margem de lucro</div>
                            </div>
                        </div>
                    </div>

                    <div style="background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;">
                        <p style="margin: 0; font-size: 14px; color: #0C4A6E; font-weight: 600;">
                            💡 Use o tempo de preparo se quiser mais precisão no custo real — ou apenas a margem se preferir um cálculo mais simples.
                        </p>
                    </div>
                </div>
                """;

        /// <summary>
        /// Explains monthly hours as hours per day × days per week × weeks per month × people, with
        /// weeks per month taken as 4 in every example. Solo: 8 × 6 × 4 × 1 = 192 h. Family: 48 +
        /// 24 + 12 = 84 h per week, × 4 = 336 h. Small business: 60 + 2 × 40 + 36 = 176 h per week,
        /// × 4 = 704 h. The closing tip sums a sample week, 9 + 8 + 10 + 8 + 9 + 6 + 4 = 54 h, × 4
        /// = 216 h. Its numbered list puts this value first in a chain: salary ÷ hours = rate, then
        /// rate × preparation time = cost per recipe.
        /// </summary>
        public const string TotalHoras = """
            <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                    <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Total de Horas</h2>
                    <p style="margin: 0; font-size: 14px; color: #6B7280;">Soma de todo o trabalho humano necessário para produzir suas receitas</p>
                </div>

                <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE; margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;">Fórmula</h3>
                    <div style="background: white; padding: 12px; border-radius: 4px; text-align: center; font-weight: 600; color: #1A4F8B; font-size: 13px;">
                        Total = (Horas/Dia × Dias/Semana × Semanas/Mês) × Pessoas
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Cenários Diferentes</h3>
                    
                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Trabalho Solo</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div>8 horas/dia × 6 dias/semana × 4 semanas × 1 pessoa</div>
                            <div style="color: #1A4F8B; font-weight: 600; margin-top: 4px;">Resultado: 192 horas/mês</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Família Trabalhando</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div>Você: 8h/dia × 6 dias = 48h/semana</div>
                            <div>Cônjuge: 6h/dia × 4 dias = 24h/semana</div>
                            <div>Filho(a): 4h/dia × 3 dias = 12h/semana</div>
                            <div style="color: #1A4F8B; font-weight: 600; margin-top: 4px;">Total: 84h/semana × 4 = 336 horas/mês</div>
                        </div>
                    </div>

                    <div style="margin-bottom: 16px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Pequena Empresa</h4>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; font-size: 13px;">
                            <div>Chef: 10h/dia × 6 dias = 60h/semana</div>
                            <div>2 Auxiliares: 8h/dia × 5 dias × 2 = 80h/semana</div>
                            <div>Atendente: 6h/dia × 6 dias = 36h/semana</div>
                            <div style="color: #1A4F8B; font-weight: 600; margin-top: 4px;">Total: 176h/semana × 4 = 704 horas/mês</div>
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Por Que É Fundamental</h3>
                    <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE;">
                        <p style="margin: 0 0 12px 0; font-size: 14px; font-weight: 600;">Base para tudo: Este número será usado para calcular o custo real da sua mão de obra.</p>
                        <div style="font-size: 13px;">
                            <div style="margin-bottom: 4px;">1. <strong>Total de Horas</strong> (que você acabou de calcular)</div>
                            <div style="margin-bottom: 4px;">2. <strong>Salário Total Mensal</strong> (próximo campo)</div>
                            <div style="margin-bottom: 4px;">3. <strong>Valor por Hora</strong> = Salário ÷ Total de Horas</div>
                            <div>4. <strong>Custo por Receita</strong> = Valor/Hora × Tempo de Preparo</div>
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Erros Comuns</h3>
                    <div style="display: grid; gap: 8px; font-size: 14px;">
                        <div style="padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;">❌ Contar apenas horas "produtivas" - inclua limpeza, organização</div>
                        <div style="padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;">❌ Esquecer fins de semana - se trabalha, deve contar</div>
                        <div style="padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;">❌ Não considerar trabalho de gestão - administração também é trabalho</div>
                    </div>
                </div>

                <div style="background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;">
                    <h4 style="color: #0C4A6E; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Dica Prática</h4>
                    <p style="margin: 0; font-size: 13px; color: #0C4A6E;">Registre uma semana típica: Segunda (9h) + Terça (8h) + Quarta (10h) + Quinta (8h) + Sexta (9h) + Sábado (6h) + Domingo (4h) = 54h/semana × 4 = 216h/mês</p>
                </div>
            </div>
            """;

        /// <summary>
        /// Explains the hourly rate as salaries plus charges plus fixed costs, divided by total
        /// hours. The sample business totals 50.000 + 30.000 + 8.867 + 26.000 + 7.000 = 121.867 Kz,
        /// and 121.867 ÷ 280 h ≈ 435,2, shown as 435 Kz/hora. A 2h 30min cake then costs 2,5 × 435
        /// = 1.087,5, shown as 1.088 Kz, plus 800 Kz of ingredients, for 1.888 Kz. The business
        /// levels divide 40.000 ÷ 200 = 200, 105.000 ÷ 320 ≈ 328,1 and 200.000 ÷ 500 = 400 Kz/hora.
        /// Every total here is typed text, so changing one figure means recomputing the lines below
        /// it by hand.
        /// </summary>
        public const string ValorPorHora = """
            <div style="font-family: -apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, sans-serif; line-height: 1.6; color: #374151; max-width: 100%; margin: 0 auto;">
                <div style="background: #F8FAFC; padding: 16px; border-radius: 8px; border-left: 4px solid #1A4F8B; margin-bottom: 20px;">
                    <h2 style="margin: 0 0 12px 0; color: #1A4F8B; font-size: 20px; font-weight: 600;">Valor por Hora</h2>
                    <p style="margin: 0; font-size: 14px; color: #6B7280;">Quanto custa cada hora de trabalho - determina se você tem lucro ou prejuízo</p>
                </div>

                <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE; margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 8px 0; font-weight: 600;">Fórmula Base</h3>
                    <div style="background: white; padding: 12px; border-radius: 4px; text-align: center; font-weight: 600; color: #1A4F8B; font-size: 13px;">
                        Valor/Hora = (Salários + Encargos + Custos Fixos) ÷ Total de Horas
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">O Que Incluir</h3>
                    
                    <div style="margin-bottom: 12px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 6px 0; font-weight: 600;">Salários e Remunerações</h4>
                        <div style="background: #F9FAFB; padding: 8px; border-radius: 4px; font-size: 13px;">
                            Seu salário desejado + funcionários + 13º + férias
                        </div>
                    </div>

                    <div style="margin-bottom: 12px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 6px 0; font-weight: 600;">Encargos e Impostos</h4>
                        <div style="background: #F9FAFB; padding: 8px; border-radius: 4px; font-size: 13px;">
                            INSS + FGTS + impostos sobre faturamento
                        </div>
                    </div>

                    <div style="margin-bottom: 12px;">
                        <h4 style="color: #374151; font-size: 14px; margin: 0 0 6px 0; font-weight: 600;">Custos Fixos</h4>
                        <div style="background: #F9FAFB; padding: 8px; border-radius: 4px; font-size: 13px;">
                            Aluguel + energia + água + telefone + equipamentos
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Exemplo: Pequeno Negócio</h3>
                    <div style="background: #F9FAFB; padding: 16px; border-radius: 6px;">
                        <div style="font-size: 13px; margin-bottom: 8px;">
                            <div style="display: flex; justify-content: space-between; margin-bottom: 2px;">
                                <span>Seu salário desejado</span>
                                <span>50.000 Kz</span>
                            </div>
                            <div style="display: flex; justify-content: space-between; margin-bottom: 2px;">
                                <span>Ajudante (cônjuge)</span>
                                <span>30.000 Kz</span>
                            </div>
                            <div style="display: flex; justify-content: space-between; margin-bottom: 2px;">
                                <span>13º + Férias</span>
                                <span>8.867 Kz</span>
                            </div>
                            <div style="display: flex; justify-content: space-between; margin-bottom: 2px;">
                                <span>Aluguel + contas</span>
                                <span>26.000 Kz</span>
                            </div>
                            <div style="display: flex; justify-content: space-between; margin-bottom: 2px;">
                                <span>Equipamentos + impostos</span>
                                <span>7.000 Kz</span>
                            </div>
                        </div>
                        <div style="border-top: 2px solid #1A4F8B; padding-top: 8px; margin-top: 8px;">
                            <div style="display: flex; justify-content: space-between; font-weight: 600; margin-bottom: 4px;">
                                <span>Total Mensal</span>
                                <span style="color: #1A4F8B;">121.867 Kz</span>
                            </div>
                            <div style="display: flex; justify-content: space-between; font-weight: 600; margin-bottom: 4px;">
                                <span>Horas Trabalhadas</span>
                                <span style="color: #1A4F8B;">280 horas</span>
                            </div>
                            <div style="display: flex; justify-content: space-between; font-weight: 600; font-size: 14px;">
                                <span>Valor por Hora</span>
                                <span style="color: #1A4F8B;">435 Kz/hora</span>
                            </div>
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Aplicação Prática</h3>
                    <div style="background: #EFF6FF; padding: 16px; border-radius: 6px; border: 1px solid #DBEAFE;">
                        <h4 style="color: #1A4F8B; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Custo de um Bolo</h4>
                        <div style="font-size: 13px;">
                            <div>Tempo de preparo: 2h 30min = 2,5 horas</div>
                            <div>Custo da mão de obra: 2,5 × 435 = 1.088 Kz</div>
                            <div>Custo dos ingredientes: 800 Kz</div>
                            <div style="color: #1A4F8B; font-weight: 600; margin-top: 4px;">Custo total: 1.888 Kz</div>
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Níveis de Negócio</h3>
                    
                    <div style="display: grid; gap: 12px;">
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; border-left: 3px solid #10B981;">
                            <div style="font-weight: 600; color: #065F46; font-size: 13px;">Iniciante (solo em casa)</div>
                            <div style="font-size: 12px; color: #047857;">40.000 Kz/mês ÷ 200h = 200 Kz/hora</div>
                        </div>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; border-left: 3px solid #F59E0B;">
                            <div style="font-weight: 600; color: #92400E; font-size: 13px;">Intermediário (pequena equipe)</div>
                            <div style="font-size: 12px; color: #B45309;">105.000 Kz/mês ÷ 320h = 328 Kz/hora</div>
                        </div>
                        <div style="background: #F9FAFB; padding: 12px; border-radius: 4px; border-left: 3px solid #1A4F8B;">
                            <div style="font-weight: 600; color: #1A4F8B; font-size: 13px;">Profissional (estabelecido)</div>
                            <div style="font-size: 12px; color: #1A4F8B;">200.000 Kz/mês ÷ 500h = 400 Kz/hora</div>
                        </div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #1A4F8B; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Dicas Importantes</h3>
                    <div style="display: grid; gap: 8px; font-size: 14px;">
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Revise mensalmente - custos mudam</div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Seja realista - não subestime custos</div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Inclua reserva de emergência (10%)</div>
                        <div style="padding: 8px; background: #F9FAFB; border-radius: 4px;">Compare com o mercado</div>
                    </div>
                </div>

                <div style="margin-bottom: 20px;">
                    <h3 style="color: #B91C1C; font-size: 16px; margin: 0 0 12px 0; font-weight: 600;">Erros Fatais</h3>
                    <div style="display: grid; gap: 8px; font-size: 13px;">
                        <div style="padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;">"Vou cobrar só ingredientes" = Trabalho de graça!</div>
                        <div style="padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;">"Meu tempo não custa nada" = Negócio insustentável!</div>
                        <div style="padding: 8px; background: #FEE2E2; border-radius: 4px; color: #B91C1C;">"Vou cobrar barato para vender" = Falência garantida!</div>
                    </div>
                </div>

                <div style="background: #F0F9FF; padding: 16px; border-radius: 6px; border: 1px solid #0EA5E9;">
                    <h4 style="color: #0C4A6E; font-size: 14px; margin: 0 0 8px 0; font-weight: 600;">Resultado Final</h4>
                    <p style="margin: 0; font-size: 14px; color: #0C4A6E;">Com o valor por hora correto, você precifica adequadamente, garante lucro real e constrói um negócio sustentável.</p>
                </div>
            </div>
            """;

    }

}
