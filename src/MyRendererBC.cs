/*
 * Menu renderer that skips the base background painting and instead fills each item's bounds with
 * a transparent brush, so no selection highlight appears.
 */
using System.Drawing;
using System.Windows.Forms;

public class MyRendererBC : ToolStripProfessionalRenderer
{
    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)

    {
        Rectangle itemRectangle = new Rectangle(Point.Empty, e.Item.Size);
        // Selected and unselected items get the same transparent color.
        Color backgroundColor = e.Item.Selected ? Color.Transparent : Color.Transparent;
        using (SolidBrush brush = new SolidBrush(backgroundColor))
        {
            e.Graphics.FillRectangle(brush, itemRectangle);
        }
    }
}
