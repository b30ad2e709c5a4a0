/*
 * Carries a material id, description text and an optional colour that stays null when unset.
 */
using System.Drawing;

namespace DraveLio.Model.MessDaten
{
    public class BoxPlotComboItem
    {
        public Color? Color { get; set; }

        public string Description { get; set; }

        public int MaterialId { get; set; }
    }
}
