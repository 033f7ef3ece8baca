/*
 * Maps a user's login, name, Bisdat date and Aktiv value onto a settings Nutzer row; FillDataRow
 * overwrites those four columns and returns the same row.
 */
using System;

namespace TransClient.Domain
{
    public class User : BaseEntity<Einstellungen.NutzerRow>
    {
        public string user { get; set; }
        public string Name { get; set; }
        public DateTime Bisdat { get; set; }
        public string Aktiv { get; set; }

        public override Einstellungen.NutzerRow FillDataRow(Einstellungen.NutzerRow row)
        {
            row.user = user;
            row.Name = Name;
            row.Bisdat = Bisdat;
            row.Aktiv = Aktiv;

            return row;
        }
    }
}
