// Stand-in for the GlacialListView control's common types: the embedded-control enums
// of a column and the combo box the list puts in the cells of ComboBox columns.
using System.Windows.Forms;

namespace GlacialComponents.Controls.GLVCommon
{
    // Kind of control a column embeds (a label only: the template type decides)
    public enum GEmbeddedControlTypes
    {
        None,       // the default
        Progress
    }

    // When a column's embedded controls show: in every visible cell
    public enum GEmbeddedDisplayConditions
    {
        VisibleSubItem
    }

    // Combo box made for a column whose EmbeddedControlTemplateType is ComboBox
    public class GComboBox : ComboBox
    {
    }
}
