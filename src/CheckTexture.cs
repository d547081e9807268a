using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace TripLOAMobile
{ 
    /// <summary>
    /// Controllo per impedire caratteri che non siano lettere, numeri e punteggiatura
    /// per alcune caselle di input al fine di evitare futuri fraintendimenti
    /// </summary>
    static class CheckTexture
    {
        /// <summary>
        /// Departure and destination may contain commas, hyphens, dots, asterisks and exclamation
        /// marks; the user and password patterns forbid more of these.
        /// </summary>
        private static Regex rgxIS = new Regex("[?\\()\\+\\#\\=\\[\\]\\{\\}\\£\\&\\%\\:\\;\\$@]");

        /// <summary>
        /// The trailing hyphen after @ is a literal, so a user name such as "a-b" fails the check.
        /// </summary>
        private static Regex rgxUser = new Regex("[?\\()\\+\\#\\=\\[\\]\\{\\}\\£\\&\\%\\,\\!\\:\\;\\$@-]");
        private static Regex rgxPsw = new Regex("[?\\()\\+\\#\\=\\[\\]\\{\\}\\£\\&\\%\\*\\,\\!\\:\\.\\;\\-\\$@-]");


        /// <summary>
        /// impedisce caratteri contenuti in rgxUser e rgxPsw nei campi testuali
        /// </summary>
        /// <param name="user">campo per l'input di user</param>
        /// <param name="psw">campo per l'input della password</param>
        /// <returns>true se il testo è valido false altrimenti</returns>
        public static bool CheckLogIn(TextBox user, TextBox psw)
        {
            // The || chain stops at the first failure, but both fields are coloured in any case.
            // An empty field fails before any pattern is tried.
            if (user.Text.Length < 1 || psw.Text.Length < 1  || rgxUser.IsMatch(user.Text) || rgxPsw.IsMatch(psw.Text))
            {
                user.BackColor = customColor;
                user.ForeColor = Color.Navy;
                // Only the password is cleared; the user name keeps its text so it can be
                // corrected.
                psw.Text = "";
                psw.BackColor = customColor;
                psw.ForeColor = Color.Navy;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Once a field is coloured, nothing here resets it on a later successful check.
        /// </summary>
        private static Color customColor = Color.FromArgb(255, 98, 102);

        public const int MINLENGTH = 1; // lenght minima passwords
        public const int MAXSTEP = 5; // step massimi che il viaggiatore può inserire
       
        /// <summary>
        /// impedisce caratteri contenuti in rgxIS nel campo testuale
        /// </summary>
        /// <param name="info">campo d'input</param>
        /// <returns>true se il testo è valido false altrimenti</returns>
        private static bool CheckTravelInfo(TextBox info)
        {
            // Empty text counts as invalid, the same as a forbidden character.
            if (info.Text.Length < 1 || rgxIS.IsMatch(info.Text))
            {
                info.BackColor = customColor;
                info.ForeColor = Color.Navy;
                return false;
            }
            return true;
        }
        /// <summary>
        /// controlla che la data di arrivo sia successiva a quella di partenza e
        /// che siano successive a quella di "sistema"
        /// </summary>
        /// <param name="dtpDeparture">data di partenza</param>
        /// <param name="dtpArrival">data di arrivo</param>
        /// <returns>true se sono successive false altrimenti</returns>
        private static bool CheckDateSearch(DateTimePicker dtpDeparture, DateTimePicker dtpArrival)
        {
            // v. equals == considera anche le ore
            if (dtpDeparture.Value.Date.CompareTo(dtpArrival.Value.Date) > 0)
                return false;
            
            // Compares calendar days only, so a departure earlier today still passes.
            if (DateTime.Now.Date.CompareTo(dtpDeparture.Value.Date) > 0)
                return false;

            if (DateTime.Now.Date.CompareTo(dtpArrival.Value.Date) > 0)
                return false;
            
            return true;
        }
        /// <summary>
        /// controlla entrambi i campi di partenza e destinazione
        /// </summary>
        /// <param name="departure">campo di partenza</param>
        /// <param name="destination">campo di destinazione</param>
        /// <returns>true se entrambi sono validi false altrimenti</returns>
        public static bool CheckSearchTravel(TextBox departure, TextBox destination)
        { 
            // The non-short-circuit & checks both fields, so both invalid boxes get coloured, not
            // just the first.
            if (CheckTravelInfo(departure) & CheckTravelInfo(destination))
                return true;
            return false;
        }
    }
}
