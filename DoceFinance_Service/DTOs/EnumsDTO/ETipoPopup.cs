/*
 * Kinds of popup. No values are given, so Success is 0 and Confirmation is 4.
 */
namespace DoceFinance_Service.DTOs.EnumsDTO;

public enum ETipoPopup
{
    Success,
    Error,
    Warning,
    Information,
    Confirmation
}
