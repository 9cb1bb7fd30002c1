/*
 * Generic paged list result with a success flag, a message and page counters.
 */
using System.Collections.Generic;

namespace DoceFinance_Service.DTOs.Partilhados;

public class ResultListDto<T>
{
    public List<T> Data { get; set; } = new();
    public bool IsSucesso { get; set; }
    public string Mensagem { get; set; } = string.Empty;
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public int TotalItems { get; set; }
    public int TotalPages { get; set; }
    /// <summary>
    /// With PageNumber 1 and TotalPages 3, HasPreviousPage is false and HasNextPage is true; both
    /// are computed on each read, never stored.
    /// </summary>
    public bool HasPreviousPage => PageNumber > 1;
    public bool HasNextPage => PageNumber < TotalPages;

}
