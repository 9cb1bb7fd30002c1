/*
 * A named recipe catalogue of one company; recipes join it through their nullable
 * CatalogoReceitaID, so a recipe can belong to no catalogue.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_CatalogoReceita : Tb_BaseModel
    {
        public Guid CatalogoReceitaID { get; set; }
        public string? DescricaoCatalogo { get; set; }
        public Guid EmpresaID { get; set; }
        public string NomeCatalogo { get; set; } = string.Empty;
        public Tb_Empresa? Empresa { get; set; }
        public ICollection<Tb_Receita> Receitas { get; set; } = new List<Tb_Receita>();
    }
}
