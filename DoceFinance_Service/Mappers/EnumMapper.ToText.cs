/*
 * Turns enum values into Portuguese display text. The generic method takes any enum and matches
 * the value by its runtime type against four enum types. It then looks the member up in that
 * type's own table. Enums of any other type go straight to ToString.
 */
using DoceFinance_Domain.ModelEnums;
using System;

namespace DoceFinance_Service.Mappers
{
    public static partial class EnumMapper
    {
        /// <summary>
        /// The text each enum value shows in the UI; FromText reads it back and List offers it.
        /// Values with no text of their own show their name.
        /// </summary>
        public static string ToText<TEnum>(this TEnum value) where TEnum : Enum
        {
            // For example, Enum_TipoLicenca.Vitalicia matches the first arm and gives "Vitalícia",
            // and Enum_EstadoPedido.Concluido gives "Concluído". A number cast to an enum that
            // names no member falls to ToString and gives the number as text. A new member only
            // needs a line here if its text differs from its name.
            return value switch
            {
                Enum_TipoLicenca tipoLicenca => tipoLicenca switch
                {
                    Enum_TipoLicenca.Free => "Gratuita",
                    Enum_TipoLicenca.Mensal => "Mensal",
                    Enum_TipoLicenca.Trimestral => "Trimestral",
                    Enum_TipoLicenca.Semestral => "Semestral",
                    Enum_TipoLicenca.Anual => "Anual",
                    Enum_TipoLicenca.Vitalicia => "Vitalícia",
                    _ => tipoLicenca.ToString()
                },
                Enum_EstadoPedido estadoPedido => estadoPedido switch
                {
                    Enum_EstadoPedido.EmProducao => "Em produção",
                    Enum_EstadoPedido.Concluido => "Concluído",
                    _ => estadoPedido.ToString()
                },
                Enum_TipoEvento tipoEvento => tipoEvento switch
                {
                    Enum_TipoEvento.Aniversario => "Aniversário",
                    _ => tipoEvento.ToString()
                },
                Enum_TipoPagamento tipoPagamento => tipoPagamento switch
                {
                    Enum_TipoPagamento.Transferencia => "Transferência",
                    Enum_TipoPagamento.Cartao => "Cartão",
                    _ => tipoPagamento.ToString()
                },
                _ => value.ToString()
            };
        }
    }
}
