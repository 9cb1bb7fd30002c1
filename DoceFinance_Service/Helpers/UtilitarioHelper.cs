/*
 * String, connectivity and licence-key utilities. GerarLicencaAsync and ObterTipoLicenca form a
 * pair: the first writes the licence type's initial before the first hyphen, and the second reads
 * it back into Enum_TipoLicenca. The name helpers split on spaces and drop empty entries, so
 * repeated spaces never produce empty name parts.
 */
using DoceFinance_Domain.ModelEnums;
using Microsoft.Maui.Networking;
using System;
using System.Linq;
using System.Security.Cryptography;

namespace DoceFinance_Service.Helpers
{
    public class UtilitarioHelper
    {
        public string  ConverterEmailEmMinuscula(string email)
        {
            // Null and empty input give an empty string. Whitespace-only input trims to empty.
            if(!string.IsNullOrEmpty(email))
            {
                email = email.Trim();
                return email.ToLower();
            }

             return string.Empty;
            
        }
       

        public bool ConectadoAInternet()
        {

            var current = Connectivity.Current;

            // Only full internet access counts. Values such as ConstrainedInternet or Local return
            // false.
            if (current.NetworkAccess == NetworkAccess.Internet)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
         
           


        public static string GerarLicencaAsync(string tipoLicenca)
        {
            // Each character is drawn uniformly from 36 letters and digits by a cryptographic
            // generator. A key therefore has three groups of four characters.
            string id1 = new string(Enumerable.Range(0, 4)
                .Select(_ => "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"[RandomNumberGenerator.GetInt32(36)]).ToArray());
            string id2 = new string(Enumerable.Range(0, 4)
                .Select(_ => "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"[RandomNumberGenerator.GetInt32(36)]).ToArray());
            string id3 = new string(Enumerable.Range(0, 4)
                .Select(_ => "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"[RandomNumberGenerator.GetInt32(36)]).ToArray());

            // The prefix is the first character of tipoLicenca as given, not upper-cased: "Mensal"
            // yields a key starting "M-". An empty tipoLicenca throws IndexOutOfRangeException.
            return $"{tipoLicenca[0]}-{id1}-{id2}-{id3}";
        }



        public static Enum_TipoLicenca? ObterTipoLicenca(string licenca)
        {
            // A hyphen is required at index 1, as GerarLicencaAsync writes it. The prefix is
            // upper-cased before matching, so a key starting "m-" still maps to Mensal. Unknown
            // letters return null.
            if (string.IsNullOrWhiteSpace(licenca) || licenca.Length < 2 || licenca[1] != '-')
                return null;

            char prefixo = char.ToUpper(licenca[0]);

            return prefixo switch
            {
                'G' => Enum_TipoLicenca.Gratuita,
                'M' => Enum_TipoLicenca.Mensal,
                'T' => Enum_TipoLicenca.Trimestral,
                'S' => Enum_TipoLicenca.Semestral,
                'A' => Enum_TipoLicenca.Anual,
                'V' => Enum_TipoLicenca.Vitalicia,
                _ => null
            };
        }


       public string PegarPrimeiroNome(string nome)
        {
            // An empty or whitespace-only name throws, because First has no element to return.
            return nome.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                    .First();
        }

        public string PegarLetrasIniciais(string nome)
        {
            var partesDoNome = nome.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partesDoNome.Length == 0) return string.Empty;
            if (partesDoNome.Length == 1) return partesDoNome[0][0].ToString().ToUpper();
            // Only the first two words are used: "Abc def ghi" gives "AD".
            return partesDoNome[0][0].ToString().ToUpper() + partesDoNome[1][0].ToString().ToUpper();
        }

        public string PegarPrimeiroEUltimoNome(string nome)
        {
            var partes = nome.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0) return string.Empty;
            if (partes.Length == 1) return partes[0];
            // "Abc Def Ghi" gives "Abc Ghi", and any middle words are dropped.
            return $"{partes.First()} {partes.Last()}";
        }

        public string PegarCodigoUsuario(Guid userId)
        {
            // The default Guid text starts with eight hex digits, so these six characters are
            // always hex. ToUpperInvariant upper-cases them independently of culture.
            return userId.ToString().Substring(0, 6).ToUpperInvariant();
        }



    }
}
