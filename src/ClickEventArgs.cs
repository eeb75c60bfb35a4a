/*
 * Event argument type that adds no members to EventArgs.
 */
using System;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class ClickEventArgs:EventArgs
    {

    }
}
