/*
 * Lets the user drag a ScrollViewer's content with the left mouse button held down. A press arms
 * dragging, each move scrolls by how far the pointer travelled, and a release or leaving the
 * viewer ends the drag. The two fields live on the dictionary instance, not on each ScrollViewer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RennoLia
{
    /// <summary>
    /// Interaction logic for SlidingScrollViewer.xaml
    /// </summary>
    public partial class SlidingScrollViewer : ResourceDictionary
    {
        private bool m_isCaptured = false;
        /// <summary>
        /// An X of -1 means no previous point is known; only X is checked and reset.
        /// </summary>
        private Point m_lastCoordinate = new Point(-1, -1);

        private void slideScrollViewer_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.m_isCaptured = true;
        }

        private void slideScrollViewer_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.m_isCaptured = false;
            this.m_lastCoordinate.X = -1;
        }

        private void slideScrollViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_isCaptured)
            {
                ScrollViewer scv = sender as ScrollViewer;

                Point newPoint = e.GetPosition(scv);

                // The first move after a press only records the point, so the content does not
                // jump.
                if (this.m_lastCoordinate.X >= 0)
                {
                    // Example: last X 120 and new X 100 raise the offset by 20, so the content
                    // follows the pointer leftward.
                    scv.ScrollToHorizontalOffset(scv.HorizontalOffset + (this.m_lastCoordinate.X - newPoint.X));
                    scv.ScrollToVerticalOffset(scv.VerticalOffset + (this.m_lastCoordinate.Y - newPoint.Y));
                }

                this.m_lastCoordinate = newPoint;
            }
        }

        private void slideScrollViewer_MouseLeave(object sender, MouseEventArgs e)
        {
            this.m_isCaptured = false;
            this.m_lastCoordinate.X = -1;
        }
    }
}
