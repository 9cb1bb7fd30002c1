/*
 * Holds only the base address of the Firebase Realtime Database as a public constant for other
 * code to reference; the class has no methods.
 */
using DoceFinance_Domain.Model;
using DoceFinance_Domain.ModelEnums;
using DoceFinance_Service.DTOs.Partilhados;
using DoceFinance_Service.DTOs.UnidadeMedida;
using Firebase.Database;
using Firebase.Database.Query;


namespace DoceFinance_Service.Helpers
{
    public class FirebaseHelper
    {
        public const string DatabaseUrl = "https://app-database.example/";

    }
}
