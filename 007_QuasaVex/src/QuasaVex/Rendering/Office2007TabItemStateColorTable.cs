using System.Drawing;

namespace QuasaVex.Rendering;

/// <summary>
/// Colours for one tab state. The two gradients always start out as new tables, and the three
/// colours start as Color.Empty, which marks them as not set.
/// </summary>
public class Office2007TabItemStateColorTable
{
    public LinearGradientColorTable TopBackground;

    public LinearGradientColorTable BottomBackground;

    /// <summary>Gets or sets outer border color.</summary>
    public Color OuterBorder;

    /// <summary>Gets or sets inner border color.</summary>
    public Color InnerBorder;

    /// <summary>Gets or sets text color.</summary>
    public Color Text;

    public Office2007TabItemStateColorTable()
    {
        TopBackground = new LinearGradientColorTable();
        BottomBackground = new LinearGradientColorTable();
        OuterBorder = Color.Empty;
        InnerBorder = Color.Empty;
        Text = Color.Empty;
    }
}
