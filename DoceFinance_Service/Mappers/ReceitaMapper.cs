/*
 * Moves recipe data between the detail, create, update and display DTOs.
 * MapDetailToCreateAndDisplay and MapDetailToDisplay turn a loaded DetalheReceitaDTO into an
 * editable form and a list of display rows. MapCreateToUpdate joins the form with those rows into
 * an AtualizarReceitaDTO. The ingredient's stored quantity and value become QuantidadeCalculada
 * and CustoCalculado on the way in, then QuantidadeIngrediente and ValorIngrediente on the way
 * out. An edit made to a display row therefore reaches the update.
 */
using DoceFinance_Service.DTOs.Ingredientes;
using DoceFinance_Service.DTOs.Receita;
using DoceFinance_Service.DTOs.ReceitaIngredientes;
using System.Collections.ObjectModel;

namespace DoceFinance_Service.Mappers
{
    public class ReceitaMapper
    {
  
        /// <summary>
        /// Null input yields an empty DTO and an empty list, never null. The form's ingredient list
        /// and the display list are filled in the same loop, so they share order and count. The Add
        /// call relies on CriarReceitaDTO providing a non-null IngredientesReceita.
        /// </summary>
        public static (CriarReceitaDTO, List<DisplayIngrediente>) MapDetailToCreateAndDisplay(DetalheReceitaDTO detalheReceita)
        {
            CriarReceitaDTO criarReceita = new();
            List<DisplayIngrediente> listaIngrediente = new();
            if (detalheReceita is not null)
            {
                criarReceita = new DTOs.Receita.CriarReceitaDTO()
                {
                    NomeReceita = detalheReceita.NomeReceita,
                    TempoPreparo = detalheReceita.TempoPreparo,
                    DescricaoReceita = detalheReceita.DescricaoReceita,
                    FatiasReceita = detalheReceita.FatiasReceita,

                    ValorTotalReceita = detalheReceita.ValorTotalReceita,
                    ValorUnitarioFatia = detalheReceita.ValorUnitarioFatia,
                };

                foreach (DetalheIngredientesReceitaDTO ingrediente in detalheReceita.IngredientesReceita)
                {
                    // Each creation line takes ReceitaID from the parent detail, not from the
                    // ingredient.
                    criarReceita.IngredientesReceita.Add(new CriarIngredienteReceitaDTO
                    {
                        IngredienteID = ingrediente.IngredienteID,
                        QuantidadeIngrediente = ingrediente.QuantidadeIngrediente,
                        ValorIngrediente = ingrediente.ValorIngrediente,
                        ReceitaID = detalheReceita.ReceitaID,

                    });

                    // DataAdicao is the ingredient row's creation date.
                    listaIngrediente.Add(new DisplayIngrediente
                    {
                        IngredienteReceitaID = ingrediente.IngredienteReceitaID,
                        DataAdicao = ingrediente.DataCriacao,
                        IngredienteID = ingrediente.IngredienteID,
                        NomeIngrediente = ingrediente.NomeIngrediente,
                        UnidadeMedidaID = ingrediente.UnidadeMedidaID,
                        UnidadeMedida = ingrediente.UnidadeMedida,
                        QuantidadeCalculada = ingrediente.QuantidadeIngrediente,
                        CustoCalculado = ingrediente.ValorIngrediente,
                    });
                }
            }

            return (criarReceita, listaIngrediente);
        }

        /// <summary>
        /// Uses the same display mapping as MapDetailToCreateAndDisplay but builds no form. The two
        /// initialisers must change together whenever DisplayIngrediente changes.
        /// </summary>
        public static List<DisplayIngrediente> MapDetailToDisplay(DetalheReceitaDTO detalheReceita)
        {
           List<DisplayIngrediente> listaIngrediente = new();
            if (detalheReceita is not null)
            {
               

                foreach (DetalheIngredientesReceitaDTO ingrediente in detalheReceita.IngredientesReceita)
                {
                    listaIngrediente.Add(new DisplayIngrediente
                    {
                        IngredienteReceitaID = ingrediente.IngredienteReceitaID,
                        DataAdicao = ingrediente.DataCriacao,
                        IngredienteID = ingrediente.IngredienteID,
                        NomeIngrediente = ingrediente.NomeIngrediente,
                        UnidadeMedidaID = ingrediente.UnidadeMedidaID,
                        UnidadeMedida = ingrediente.UnidadeMedida,
                        QuantidadeCalculada = ingrediente.QuantidadeIngrediente,
                        CustoCalculado = ingrediente.ValorIngrediente,
                    });
                }
            }

            return listaIngrediente;
        }

        /// <summary>
        /// Ingredients come from the display collection, not from criarReceita.IngredientesReceita,
        /// so rows added or removed there are what the update carries. A null criarReceita gives an
        /// empty DTO and ignores the collection. A null collection with a non-null form throws in
        /// the loop.
        /// </summary>
        public static AtualizarReceitaDTO MapCreateToUpdate(CriarReceitaDTO criarReceita, ObservableCollection<DisplayIngrediente> ingredientes, Guid receitaId)
        {
            AtualizarReceitaDTO atualizarReceita = new();

            if(criarReceita is not null)
            {
                atualizarReceita = new AtualizarReceitaDTO
                {
                    ReceitaID = receitaId,
                    NomeReceita = criarReceita.NomeReceita,
                    TempoPreparo = criarReceita.TempoPreparo,
                    DescricaoReceita = criarReceita.DescricaoReceita,
                    FatiasReceita = criarReceita.FatiasReceita,

                    ValorTotalReceita = criarReceita.ValorTotalReceita,
                    ValorUnitarioFatia = criarReceita.ValorUnitarioFatia,
                };

                foreach(DisplayIngrediente ingrediente in ingredientes)
                {
                    // Every line takes the receitaId argument, the same id that is set on the
                    // parent.
                    atualizarReceita.IngredientesReceita.Add(new AtualizarIngredienteReceitaDTO
                    {
                        IngredienteID = ingrediente.IngredienteID,
                        IngredienteReceitaID = ingrediente.IngredienteReceitaID,
                        UnidadeMedidaID = ingrediente.UnidadeMedidaID,
                        QuantidadeIngrediente = ingrediente.QuantidadeCalculada,
                        ValorIngrediente = ingrediente.CustoCalculado,
                        ReceitaID = receitaId,
                    });
                }


             }

            return atualizarReceita;
        }
    }
}
