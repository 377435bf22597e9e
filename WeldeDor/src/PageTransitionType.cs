/*
 * Nine transition kinds: four motions, each plain or combined with fade, plus fade alone.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeldeDor
{
    public enum PageTransitionType
    {
        Fade, Slide, SlideAndFade, Grow, GrowAndFade, Flip, FlipAndFade, Spin, SpinAndFade
    }
}
