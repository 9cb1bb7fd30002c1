/*
 * The company that owns the business data: each collection holds rows whose EmpresaID points back
 * here, so the repositories scope clients, recipes, expenses and the rest by company. Only
 * NomeEmpresa is required; the other details are optional strings, and every collection starts as
 * an empty list.
 */
using DoceFinance_Domain.Shared;

namespace DoceFinance_Domain.Model
{
    public class Tb_Empresa : Tb_BaseModel
    {
        public Guid EmpresaID { get; set; }
        public string? DescricaoEmpresa { get; set; }
        public string? EmailEmpresa { get; set; }
        public string? ImagemEmpresa { get; set; }
        public string NomeEmpresa { get; set; } = string.Empty;
        public string? TelefoneEmpresa { get; set; }
        public ICollection<Tb_CalculoReceita> CalculoReceitas { get; set; } = new List<Tb_CalculoReceita>();
        public ICollection<Tb_CatalogoReceita> CatalogoReceitas { get; set; } = new List<Tb_CatalogoReceita>();
        public ICollection<Tb_Clientes> Clientes { get; set; } = new List<Tb_Clientes>();
        public ICollection<Tb_Despesas> Despesas { get; set; } = new List<Tb_Despesas>();
        public ICollection<Tb_Ingredientes> Ingredientes { get; set; } = new List<Tb_Ingredientes>();
        /// <summary>
        /// Licences and units of measure have a nullable EmpresaID, so rows of those kinds with no
        /// company never appear in any company's collection.
        /// </summary>
        public ICollection<Tb_Licenca> Licencas { get; set; } = new List<Tb_Licenca>();
        public ICollection<Tb_Pedidos> Pedidos { get; set; } = new List<Tb_Pedidos>();
        public ICollection<Tb_PrevisaoProducao> PrevisaoProducoes { get; set; } = new List<Tb_PrevisaoProducao>();
        public ICollection<Tb_Receita> Receitas { get; set; } = new List<Tb_Receita>();
        public ICollection<Tb_UnidadeMedida> UnidadeMedidas { get; set; } = new List<Tb_UnidadeMedida>();
        public ICollection<Tb_Usuario> Usuarios { get; set; } = new List<Tb_Usuario>();
    }
}
