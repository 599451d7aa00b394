// Stand-in for Rg.Plugins.Popup.Animations.ScaleAnimation: holds the values the XAML sets. Nothing
// animates on the text screen.
namespace Rg.Plugins.Popup.Animations
{
    public enum MoveAnimationOptions
    {
        Center
    }

    public class ScaleAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; }
        public double ScaleOut { get; set; }
        public bool HasBackgroundAnimation { get; set; }
    }
}
