/*
 * Three theme choices, numbered 0 to 2; Light is the default.
 */
namespace DoceFinance_Domain
{
    public enum TemaGeral
    {
        Light,
        Dark,
        System
    }
}
