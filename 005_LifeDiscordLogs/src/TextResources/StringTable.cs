/*
 * Returns fixed texts, one static method each with no arguments, for embed titles and field names,
 * event lines, log lines and the folder and file names; some are whole lines, some are prefixes
 * that end in a space, and some are String.Format patterns.
 */
using System;

namespace TextResources
{
    /// <summary>
    /// The French texts of LifeDiscordLogs: embed titles, field names and value prefixes, the event
    /// texts, log lines and the settings file's place. GetString05 is the empty default and the
    /// value of a settings address that is switched off; GetString19 formats an ISO 8601 UTC time.
    /// </summary>
    class StringTable
    {
        public static String GetString00() { return "Annonce du serveur dans la liste des serveurs"; }
        public static String GetString01() { return "Liste des serveurs"; }
        public static String GetString02() { return "["; }
        /// <summary>
        /// With GetString02 before it and a name between them, this makes a line such as [Exemple
        /// RP] Publication du serveur dans la liste...
        /// </summary>
        public static String GetString03() { return "] Publication du serveur dans la liste..."; }
        public static String GetString04() { return "Nom dans la liste"; }
        public static String GetString05() { return ""; }
        public static String GetString06() { return "Nom du serveur"; }
        public static String GetString07() { return "Description"; }
        public static String GetString08() { return "https://discord.com/api/webhooks/000000000000000000/jeton-a-remplacer"; }
        public static String GetString09() { return "Content-Type"; }
        public static String GetString10() { return "application/json"; }
        public static String GetString11() { return "Le joueur est mort."; }
        public static String GetString12() { return "Joueur"; }
        /// <summary>
        /// A prefix with its own space, put before a field's value, as in » Jean; GetString16 is
        /// the same text.
        /// </summary>
        public static String GetString13() { return "» "; }
        public static String GetString14() { return "Nom d'utilisateur"; }
        public static String GetString15() { return "Steam ID"; }
        public static String GetString16() { return "» "; }
        public static String GetString17() { return "Événement"; }
        public static String GetString18() { return "Logs du serveur"; }
        /// <summary>
        /// A single character, so .NET reads it as the standard round-trip specifier, which keeps
        /// the fraction of a second and, for a UTC time, the trailing Z.
        /// </summary>
        public static String GetString19() { return "o"; }
        /// <summary>
        /// The placeholders are not in reading order: the arguments Jean, pain, 3 and Admin give
        /// Jean a reçu 3 x pain de la part de l'administrateur Admin.
        /// </summary>
        public static String GetString20() { return "{0} a reçu {2} x {1} de la part de l'administrateur {3}."; }
        public static String GetString21() { return "/LifeDiscordLogs"; }
        public static String GetString22() { return "/config.json"; }
        public static String GetString23() { return "Connexion au serveur."; }
        public static String GetString24() { return "A tué un joueur."; }
        public static String GetString25() { return "Tueur"; }
        public static String GetString26() { return "Victime"; }
        public static String GetString27() { return "Tué par "; }
        public static String GetString28() { return "A infligé {0} points de dégâts."; }
        public static String GetString29() { return "Agresseur"; }
        public static String GetString30() { return "Blessé"; }
        public static String GetString31() { return "A reçu {0} points de dégâts."; }
        public static String GetString32() { return "A utilisé la commande "; }
        public static String GetString33() { return "Drogue de type {0} vendue, quantité {1}."; }
        public static String GetString34() { return "A consommé de la drogue."; }
        /// <summary>
        /// Slot comes first, then item and quantity, here and in GetString36; the example host's
        /// receive and drop events pass item, quantity and slot in that order, so the arguments
        /// have to be reordered to fit.
        /// </summary>
        public static String GetString35() { return "Emplacement {0} : objet {1} reçu, quantité {2}."; }
        public static String GetString36() { return "Emplacement {0} : objet {1} jeté, quantité {2}."; }
        public static String GetString37() { return "Argent reçu : {0} ({1})."; }
        public static String GetString38() { return "Terrain {0} acheté pour {1}."; }
        public static String GetString39() { return "Log envoyé au webhook."; }
        public static String GetString40() { return "Échec de la publication du serveur dans la liste."; }
        public static String GetString41() { return "Échec de l'envoi du log : "; }
    }
}
