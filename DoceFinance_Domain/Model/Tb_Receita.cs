/*
 * A recipe of one company: slice count, preparation time, total value and value per slice, with an
 * optional catalogue. Its ingredient lines are in ReceitaIngredientes, and calculations,
 * production forecasts and products each refer to it. TempoPreparo is a TimeSpan, so it holds a
 * duration, not a time of day.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_Receita : Tb_BaseModel
    {
        public Guid ReceitaID { get; set; }
        public Guid? CatalogoReceitaID { get; set; }
        public string? DescricaoReceita { get; set; }
        public Guid EmpresaID { get; set; }
        public decimal FatiasReceita { get; set; }
        public string? NomeReceita { get; set; }
        public TimeSpan TempoPreparo { get; set; }
        public decimal ValorTotalReceita { get; set; }
        public decimal ValorUnitarioFatia { get; set; }
        public Tb_CatalogoReceita? CatalogoReceita { get; set; }
        public Tb_Empresa? Empresa { get; set; }
        public ICollection<Tb_CalculoReceita> CalculoReceitas { get; set; } = new List<Tb_CalculoReceita>();
        public ICollection<Tb_IngredientesReceita> ReceitaIngredientes { get; set; } = new List<Tb_IngredientesReceita>();
        public ICollection<Tb_PrevisaoProducao> PrevisaoProducoes { get; set; } = new List<Tb_PrevisaoProducao>();
        public ICollection<Tb_Produtos> Produtos { get; set; } = new List<Tb_Produtos>();
    }
}
