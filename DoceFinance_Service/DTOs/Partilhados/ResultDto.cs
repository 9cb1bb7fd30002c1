/*
 * Generic single-item result wrapper that pairs data with a success flag and a message.
 */
namespace DoceFinance_Service.DTOs.Partilhados;

public class ResultDto <T>
{
        public T Data { get; set; }
        public bool IsSucesso { get; set; }
    public string Mensagem { get; set; } = string.Empty;
}
