/*
 * Declares listing theme names and applying a theme by name, either to a whole WPF Application or
 * to one ContentControl.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IThemeManager
    {
        IList<string> GetThemes();
        void ApplyTheme(Application app, string theme);
        void ApplyTheme(ContentControl control, string theme);
    }
}
