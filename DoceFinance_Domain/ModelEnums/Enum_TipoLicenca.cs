namespace DoceFinance_Domain.ModelEnums
{
    /// <summary>
    /// Each licence kind once; the other names the code uses for a kind are aliases of it.
    /// </summary>
    public enum Enum_TipoLicenca
    {
        Free = 0,
        Gratuita = Free,
        SeteDias = Free,
        Limitado7Dias = Free,

        Mensal = 1,
        UmMes = Mensal,
        Limitado30Dias = Mensal,

        Trimestral = 2,
        TresMeses = Trimestral,
        Limitado90Dias = Trimestral,

        Semestral = 3,
        SeisMeses = Semestral,
        Limitado180Dias = Semestral,

        Anual = 4,
        UmAno = Anual,
        Limitado365Dias = Anual,

        Vitalicia = 5,
        Eterna = Vitalicia,
        Premium = Vitalicia,
        Ilimitada = Vitalicia,
        LicencaVitalicia = Vitalicia
    }
}
