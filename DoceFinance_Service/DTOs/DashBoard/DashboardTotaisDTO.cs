/*
 * One dashboard card: a name, an image, an integer total and a route. The texts start empty.
 */
namespace DoceFinance_Service.DTOs.DashBoard;

public class DashboardTotaisDTO
{
    public string NomeCard { get; set; } = string.Empty;
    public string Imagem { get; set; } = string.Empty;
    public int Total { get; set; }
    public string RotaUrl { get; set; } = string.Empty;
}
