/*
 * Returns fixed texts, one static method each, with no arguments and no state, so any of them can
 * be called at any time and in any order. Whole lines shown as they are sit next to pieces that
 * carry their own leading or trailing spaces for joining with + to a name or a number, and next to
 * composite format strings for String.Format. The folder, file and command names, the HTTP header
 * pair and the two JSON pieces are looked up the same way as the French texts.
 */
using System;

namespace App.Resources
{
    /// <summary>
    /// The French texts of AdminTools: menu lines and titles, messages to players, log lines and
    /// the pieces of the webhook's JSON body. A format string holds the placeholders that its
    /// String.Format call fills: {0} the admin's steam id, {1} his name, then the target and value.
    /// </summary>
    class StringTable
    {
        public static String GetString5() { return ""; }
        /// <summary>
        /// Name and value of the standard HTTP Content-Type header, declaring a JSON body such as
        /// the one GetString62 and GetString63 enclose; the two strings are only correct as a pair.
        /// </summary>
        public static String GetString9() { return "Content-Type"; }
        public static String GetString10() { return "application/json"; }
        /// <summary>
        /// Like GetString12, this begins with a slash, so plain concatenation joins a base folder,
        /// this folder and the file name without adding a separator: a base of plugins gives
        /// plugins/AdminTools/config.json.
        /// </summary>
        public static String GetString11() { return "/AdminTools"; }
        public static String GetString12() { return "/config.json"; }
        /// <summary>
        /// Written with its slash; the example host matches a command by comparing the first typed
        /// word with its full name exactly, so only /admin in this spelling and case would reach a
        /// command registered under this name.
        /// </summary>
        public static String GetString13() { return "/admin"; }
        public static String GetString14() { return "Ouvre le menu d'administration"; }
        public static String GetString15() { return "Menu d'administration"; }
        public static String GetString16() { return "Joueur"; }
        public static String GetString17() { return "Administration"; }
        public static String GetString18() { return "Survie"; }
        public static String GetString19() { return "Véhicule"; }
        public static String GetString20() { return "Serveur"; }
        /// <summary>
        /// Same texts as GetString16 to GetString19, kept as separate literals, so a change of
        /// wording has to be made in both sets to keep them alike.
        /// </summary>
        public static String GetString21() { return "Joueur"; }
        public static String GetString22() { return "Administration"; }
        public static String GetString23() { return "Survie"; }
        public static String GetString24() { return "Véhicule"; }
        public static String GetString25() { return "Changer l'entreprise"; }
        public static String GetString26() { return "Changer le numéro de téléphone"; }
        public static String GetString27() { return "Changer le niveau admin"; }
        public static String GetString28() { return "Changer le code PIN admin"; }
        public static String GetString29() { return "Soigner"; }
        public static String GetString30() { return "Nourrir et désaltérer"; }
        /// <summary>
        /// The 9999 is written into this line and into GetString94 to GetString98 rather than
        /// filled in from an argument, so these texts keep saying 9999 whatever amount is actually
        /// given.
        /// </summary>
        public static String GetString31() { return "Nourrir et désaltérer (9999)"; }
        public static String GetString32() { return "Guérir la maladie"; }
        public static String GetString33() { return "Changer les points de permis"; }
        public static String GetString34() { return "Donner le permis B"; }
        public static String GetString35() { return "Changer le prénom"; }
        public static String GetString36() { return "Changer le nom"; }
        public static String GetString37() { return "Changer le niveau"; }
        public static String GetString38() { return "Changer l'XP"; }
        public static String GetString39() { return "Avancer"; }
        public static String GetString40() { return "Reculer"; }
        public static String GetString41() { return "Décaler à droite"; }
        public static String GetString42() { return "Décaler à gauche"; }
        public static String GetString43() { return "Remettre sur ses roues"; }
        public static String GetString44() { return "Réparer"; }
        public static String GetString45() { return "Faire le plein"; }
        public static String GetString46() { return "Ranger le véhicule"; }
        public static String GetString47() { return "Fermer"; }
        public static String GetString48() { return "Sélectionner"; }
        public static String GetString49() { return "Vous n'êtes pas administrateur."; }
        public static String GetString52() { return "Log admin envoyé au webhook."; }
        /// <summary>
        /// Ends with a colon and a space so an error message can follow directly: joined with
        /// timeout it reads Échec de l'envoi du log admin : timeout.
        /// </summary>
        public static String GetString53() { return "Échec de l'envoi du log admin : "; }
        public static String GetString54() { return "Le véhicule a avancé."; }
        public static String GetString55() { return "Vous n'êtes pas dans un véhicule."; }
        public static String GetString56() { return "Le véhicule a reculé."; }
        public static String GetString57() { return "Le véhicule a été décalé à droite."; }
        public static String GetString58() { return "Le véhicule a été décalé à gauche."; }
        public static String GetString59() { return "Le véhicule a été remis sur ses roues."; }
        public static String GetString60() { return "Le véhicule a été réparé."; }
        /// <summary>
        /// Needs at least three arguments, {2} being the vehicle: with 76561198000000001, Jean
        /// Dupont and AB-123 it gives Jean Dupont (76561198000000001) a réparé le véhicule AB-123.
        /// With only two arguments String.Format throws FormatException, since {2} has nothing to
        /// read.
        /// </summary>
        public static String GetString61() { return "{1} ({0}) a réparé le véhicule {2}."; }
        /// <summary>
        /// A piece for joining with +, not a format: String.Format would throw on its unescaped
        /// opening brace. What goes between it and GetString63 must be one complete JSON string
        /// value, quotes and escapes included, so the whole reads like {"content":"Log"}; an
        /// unescaped quote or line break in the text makes the body invalid JSON.
        /// </summary>
        public static String GetString62() { return "{\"content\":"; }
        public static String GetString63() { return "}"; }
        public static String GetString64() { return "Aucun véhicule à proximité."; }
        public static String GetString65() { return "Le plein du véhicule a été fait."; }
        public static String GetString66() { return "{1} ({0}) a fait le plein du véhicule {2}."; }
        public static String GetString67() { return "Le véhicule a été rangé."; }
        public static String GetString68() { return "{1} ({0}) a rangé le véhicule {2}."; }
        /// <summary>
        /// A title prefix ending in a space, for a name to follow, as in Entreprise de Jean Dupont;
        /// GetString72, 74, 78, 103, 116, 118, 120 and 127 are built the same way.
        /// </summary>
        public static String GetString69() { return "Entreprise de "; }
        public static String GetString70() { return "Numéro de l'entreprise"; }
        public static String GetString71() { return "Valider"; }
        public static String GetString72() { return "Numéro de téléphone de "; }
        public static String GetString73() { return "Nouveau numéro"; }
        public static String GetString74() { return "Niveau admin de "; }
        /// <summary>
        /// Only a hint shown with the input; nothing in this table limits the value to the range 0
        /// to 5.
        /// </summary>
        public static String GetString75() { return "Niveau admin (0 à 5)"; }
        public static String GetString76() { return "Aucun joueur à proximité."; }
        public static String GetString77() { return "Votre niveau d'administration est insuffisant."; }
        public static String GetString78() { return "Code PIN admin de "; }
        public static String GetString79() { return "Nouveau code PIN"; }
        public static String GetString80() { return "Le joueur "; }
        /// <summary>
        /// Pieces with their own spaces: Le joueur, then Jean Dupont, then this, then 1234 read Le
        /// joueur Jean Dupont a maintenant le code PIN admin 1234; trimming any of them would run
        /// the words together.
        /// </summary>
        public static String GetString81() { return " a maintenant le code PIN admin "; }
        public static String GetString82() { return "Votre code PIN admin est maintenant "; }
        /// <summary>
        /// Takes four arguments, {3} being the new PIN, so the formatted line holds the PIN itself
        /// in plain text.
        /// </summary>
        public static String GetString83() { return "{1} ({0}) a changé le code PIN admin de {2} en {3}."; }
        public static String GetString84() { return " a été soigné."; }
        public static String GetString85() { return "Un administrateur vous a soigné."; }
        public static String GetString86() { return "{1} ({0}) a soigné {2}."; }
        public static String GetString87() { return "Vous vous êtes soigné."; }
        /// <summary>
        /// Self lines like this use only {0} and {1}. String.Format ignores surplus arguments, so
        /// passing a target as well is harmless, while the lines about another player, such as
        /// GetString86, need {2} supplied.
        /// </summary>
        public static String GetString88() { return "{1} ({0}) s'est soigné."; }
        public static String GetString89() { return " a été nourri et désaltéré."; }
        public static String GetString90() { return "Un administrateur vous a nourri et désaltéré."; }
        public static String GetString91() { return "{1} ({0}) a nourri et désaltéré {2}."; }
        public static String GetString92() { return "Vous vous êtes nourri et désaltéré."; }
        public static String GetString93() { return "{1} ({0}) s'est nourri et désaltéré."; }
        public static String GetString94() { return " a reçu 9999 de faim et de soif."; }
        public static String GetString95() { return "Un administrateur vous a donné 9999 de faim et de soif."; }
        public static String GetString96() { return "{1} ({0}) a donné 9999 de faim et de soif à {2}."; }
        public static String GetString97() { return "Vous vous êtes donné 9999 de faim et de soif."; }
        public static String GetString98() { return "{1} ({0}) s'est donné 9999 de faim et de soif."; }
        public static String GetString99() { return " a été guéri."; }
        public static String GetString100() { return "Un administrateur vous a guéri."; }
        public static String GetString101() { return "Vous vous êtes guéri."; }
        public static String GetString102() { return "{1} ({0}) s'est guéri."; }
        public static String GetString103() { return "Points de permis de "; }
        public static String GetString104() { return "Nombre de points"; }
        public static String GetString105() { return " a maintenant "; }
        public static String GetString106() { return " points de permis."; }
        public static String GetString107() { return "Vous avez maintenant "; }
        public static String GetString108() { return " points de permis."; }
        /// <summary>
        /// Four placeholders here, {3} being the number of points, against three in GetString110,
        /// where {2} is the number because there is no separate target.
        /// </summary>
        public static String GetString109() { return "{1} ({0}) a mis les points de permis de {2} à {3}."; }
        public static String GetString110() { return "{1} ({0}) a mis ses points de permis à {2}."; }
        public static String GetString111() { return " a maintenant le permis B."; }
        public static String GetString112() { return "Un administrateur vous a donné le permis B."; }
        public static String GetString113() { return "{1} ({0}) a donné le permis B à {2}."; }
        public static String GetString114() { return "Vous vous êtes donné le permis B."; }
        public static String GetString115() { return "{1} ({0}) s'est donné le permis B."; }
        public static String GetString116() { return "Prénom de "; }
        public static String GetString117() { return "Nouveau prénom"; }
        public static String GetString118() { return "Nom de "; }
        public static String GetString119() { return "Nouveau nom"; }
        public static String GetString120() { return "Niveau de "; }
        public static String GetString121() { return "Nouveau niveau"; }
        public static String GetString122() { return " est maintenant au niveau "; }
        /// <summary>
        /// A lone period closing a sentence built from pieces, as GetString134 does too: Vous êtes
        /// maintenant au niveau, then 12, then this gives Vous êtes maintenant au niveau 12.
        /// </summary>
        public static String GetString123() { return "."; }
        public static String GetString124() { return "Vous êtes maintenant au niveau "; }
        public static String GetString125() { return "{1} ({0}) a mis le niveau de {2} à {3}."; }
        public static String GetString126() { return "{1} ({0}) a mis son niveau à {2}."; }
        public static String GetString127() { return "XP de "; }
        public static String GetString128() { return "Nouvelle XP"; }
        public static String GetString129() { return " points d'XP."; }
        public static String GetString130() { return " points d'XP."; }
        public static String GetString131() { return "{1} ({0}) a mis l'XP de {2} à {3}."; }
        public static String GetString132() { return "{1} ({0}) a mis son XP à {2}."; }
        /// <summary>
        /// No space after n°, so the number follows directly: with 3 the line reads Votre
        /// entreprise est maintenant la n°3, and GetString134 adds the closing period.
        /// </summary>
        public static String GetString133() { return "Votre entreprise est maintenant la n°"; }
        public static String GetString134() { return "."; }
        public static String GetString135() { return "{1} ({0}) a mis son entreprise à {2}."; }
        public static String GetString136() { return " est maintenant dans l'entreprise n°"; }
        public static String GetString137() { return "{1} ({0}) a mis l'entreprise de {2} à {3}."; }
        public static String GetString138() { return "Votre numéro est maintenant "; }
        public static String GetString139() { return "{1} ({0}) a mis son numéro à {2}."; }
        /// <summary>
        /// Ends with a colon and a space, so the new number follows it directly with no closing
        /// period; GetString149 and GetString154 end the same way.
        /// </summary>
        public static String GetString140() { return "Un administrateur a changé votre numéro : "; }
        public static String GetString141() { return " a maintenant le numéro "; }
        public static String GetString142() { return "{1} ({0}) a mis le numéro de {2} à {3}."; }
        public static String GetString143() { return " a maintenant le niveau admin "; }
        public static String GetString144() { return "Votre niveau admin est maintenant "; }
        public static String GetString145() { return "{1} ({0}) a mis le niveau admin de {2} à {3}."; }
        public static String GetString146() { return "{1} ({0}) a changé son prénom en {2}."; }
        public static String GetString147() { return "Votre prénom est maintenant "; }
        public static String GetString148() { return "{1} ({0}) a changé le prénom de {2} en {3}."; }
        public static String GetString149() { return "Un administrateur a changé votre prénom : "; }
        public static String GetString150() { return " a maintenant le prénom "; }
        public static String GetString151() { return "{1} ({0}) a changé son nom en {2}."; }
        public static String GetString152() { return "Votre nom est maintenant "; }
        public static String GetString153() { return "{1} ({0}) a changé le nom de {2} en {3}."; }
        public static String GetString154() { return "Un administrateur a changé votre nom : "; }
        public static String GetString155() { return " a maintenant le nom "; }
    }
}
