/*
 * A Zenject signal carrying one string; it adds no members of its own.
 */
using Zenject;

namespace QuickGolf
{
    public class SignalThemeSelect : Signal<string, SignalThemeSelect> {
    }
}
