/*
 * Declares a message box that shows a table. The table has a pair of column names and a list of
 * value pairs. The user's choice is read back from DialogState.
 */
using System;
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IValidatorMessageBoxService
    {
        Tuple<string, string> ColumnNames { get; set; }
        List<Tuple<string, string>> ColumnValues { get; set; }

        void ShowValidatorOkCancel(string message, CustomDialogIcons customDialogIcons);

        DialogState DialogState { get; set; }
        IValidatorMessageBoxService ValidatorNew();
    }
}
