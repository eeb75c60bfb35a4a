/*
 * Declares a service that takes a list of contributor strings, shows them in a modal dialog, and
 * gives out more instances through New.
 */
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.Infrastructure
{
   public interface IAffyAuthorsViewService
    {
        IAffyAuthorsViewService New();    
        void SetContributors(List<string> contributors);
        void ShowModalDialog();
    }
}
