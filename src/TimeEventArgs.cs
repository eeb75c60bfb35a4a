/*
 * EventArgs carrying one public AnalysisDetails field, null unless the sender sets it.
 */
using System;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class TimeEventArgs:EventArgs
    {
        public AnalysisDetails AnalysisDetail;
    }
}
