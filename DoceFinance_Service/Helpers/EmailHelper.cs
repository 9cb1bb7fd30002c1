/*
 * Sends a password-recovery code by SMTP and reports the outcome in a ResultDto<int>.
 * RecuperarAcessoAsync builds the client from environment settings with fixed fallbacks and fills
 * the HTML body from RecuperarAcessoEmailBody. It then sends the message. A failure during the
 * send is caught and returned as a failed result rather than thrown. The result object is a field,
 * so every call on one instance returns and overwrites that same object.
 */
using DoceFinance_Service.DTOs.Partilhados;
using System.Net;
using System.Net.Mail;

namespace DoceFinance_Service.Helpers
{
    public class EmailHelper
    {
        /// <summary>
        /// All calls on this instance share this object, so a later call changes the fields of a
        /// result an earlier caller may still hold.
        /// </summary>
        private ResultDto<int> responseDTO = new ResultDto<int>();

        /// <summary>
        /// Data is 1 on success and 0 on failure. On failure, Mensagem carries the exception
        /// message.
        /// </summary>
        public async Task<ResultDto<int>> RecuperarAcessoAsync(
                                            string nome,
                                            string codigo,
                                            string email)

        {
            // Port 587 with EnableSsl uses STARTTLS, and the explicit credentials replace the
            // default ones. DOCEFINANCE_SMTP_HOST, DOCEFINANCE_SMTP_PORT and DOCEFINANCE_SMTP_SSL,
            // when set, replace the host, port and TLS setting.
            using SmtpClient smtp = new SmtpClient(Environment.GetEnvironmentVariable("DOCEFINANCE_SMTP_HOST") ?? "smtp.gmail.com",
                int.TryParse(Environment.GetEnvironmentVariable("DOCEFINANCE_SMTP_PORT"), out int porta) ? porta : 587)
            {
                DeliveryMethod = SmtpDeliveryMethod.Network,
                UseDefaultCredentials = false,
                EnableSsl = bool.TryParse(Environment.GetEnvironmentVariable("DOCEFINANCE_SMTP_SSL"), out bool ssl) ? ssl : true,
                Credentials = new NetworkCredential(
                    "support@mailer.example",
                    "YOUR_SMTP_PASSWORD")
            };

            string corpoEmail = RecuperarAcessoEmailBody(nome, codigo);

            using MailMessage mailMessage = new MailMessage
            {
                From = new MailAddress("support@mailer.example", "Equipe Doce Finance"),
                Subject = "Código de recuperação — Doce Finance",
                Body = corpoEmail,
                IsBodyHtml = true
            };

            // MailAddressCollection.Add parses the address, so an empty or malformed address
            // throws here. This happens before the try block, so the exception reaches the caller
            // instead of becoming a failed result.
            mailMessage.To.Add(email);

            // Only the send is inside the try, and any exception it raises, SmtpException or
            // otherwise, becomes a failed result.
            try
            {
                await smtp.SendMailAsync(mailMessage);
                responseDTO.Data = 1;
                responseDTO.IsSucesso = true;
                responseDTO.Mensagem = "E-mail enviado! Por favor, confirme o seu e-mail.";

            }
            catch (Exception ex)
            {
                responseDTO.Data = 0;
                responseDTO.IsSucesso = false;
                responseDTO.Mensagem = "Ocorreu um erro ao enviar o e-mail: " + ex.Message;
            }

            return responseDTO;
        }
        /// <summary>
        /// The template is a verbatim string, so its single quotes work as HTML attribute quotes
        /// without escaping. String.Replace then swaps every occurrence of {nomeUsuario} and
        /// {codigo} with the given values.
        /// </summary>
        private string RecuperarAcessoEmailBody(
           string nome,
            string codigo)
        {
            return @"
<!DOCTYPE html>
<html lang='pt-BR'>
<head>
  <meta charset='UTF-8' />
  <style>
    body {
      font-family: Arial, sans-serif;
      background-color: #f8f9fa;
      color: #333;
      margin: 0;
      padding: 0;
    }
    .container {
      max-width: 600px;
      margin: 40px auto;
      background: #ffffff;
      border-radius: 8px;
      box-shadow: 0 2px 10px rgba(0,0,0,0.1);
      overflow: hidden;
    }
    .header {
      background: #0078d4;
      color: #fff;
      padding: 16px 24px;
      text-align: center;
    }
    .content {
      padding: 24px;
      text-align: center;
    }
    .code {
      font-size: 32px;
      letter-spacing: 8px;
      color: #0078d4;
      font-weight: bold;
      margin: 20px 0;
    }
    .footer {
      background: #f4f4f4;
      padding: 12px;
      text-align: center;
      font-size: 12px;
      color: #777;
    }
  </style>
</head>
<body>
  <div class='container'>
    <div class='header'>
      <h2>Doce Finance</h2>
    </div>
    <div class='content'>
      <h3>Recuperação de Acesso</h3>
      <p>Olá, {nomeUsuario}</p>
      <p>Recebemos uma solicitação para recuperar o acesso à sua conta no <strong>Doce Finance</strong>.</p>
      <p>Use o código abaixo para continuar:</p>

      <div class='code'>{codigo}</div>

      <p>Este código expira em <strong>10 minutos</strong>.</p>
      <p>Se você não solicitou a recuperação de acesso, ignore este e-mail.</p>
    </div>
    <div class='footer'>
      <p>© 2025 Doce Finance — Todos os direitos reservados</p>
      <p>Este é um e-mail automático. Não responda a esta mensagem.</p>
    </div>
  </div>
</body>
</html>"
            .Replace("{nomeUsuario}", nome)
            .Replace("{codigo}", codigo);
        }



    }
}
