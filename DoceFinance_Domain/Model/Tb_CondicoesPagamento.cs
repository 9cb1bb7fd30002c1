/*
 * Payment terms: payment type, number of instalments, days between them and a discount percentage,
 * shared by orders and order events. An order's link to terms is required, while an event's is
 * nullable, so an event may have no terms of its own.
 */
using DoceFinance_Domain.Shared;
using DoceFinance_Domain.ModelEnums;

namespace DoceFinance_Domain.Model
{
    public class Tb_CondicoesPagamento : Tb_BaseModel
    {
        public Guid CondicaoPagamentoID { get; set; }
        public string? DescricaoCondicao { get; set; }
        public decimal DiasEntreParcelas { get; set; }
        public decimal NumeroParcelas { get; set; }
        public decimal PercentualDesconto { get; set; }
        public Enum_TipoPagamento TipoPagamento { get; set; }
        public ICollection<Tb_EventoPedido> EventosPedido { get; set; } = new List<Tb_EventoPedido>();
        public ICollection<Tb_Pedidos> Pedidos { get; set; } = new List<Tb_Pedidos>();
    }
}
