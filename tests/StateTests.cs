/*
 * Checks small state holders: GenericCommand in its typed and untyped forms, ProgressBarManager's
 * busy and cancel flags, and CelEntity's change notifications. The notification tests subscribe to
 * PropertyChanged and record each property name in order. A repeated assignment of the same value
 * therefore shows up as a missing entry in the expected list.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class StateTests
    {
        [Fact]
        public void GenericCommandExecutesAndAsksItsPredicate()
        {
            var seen = new List<string>();
            // The typed command passes its argument to the action and asks the predicate when
            // CanExecute is called.
            var command = new GenericCommand<string>(seen.Add, s => s == "yes");
            var plainRuns = 0;
            var plain = new GenericCommand(() => plainRuns++);

            command.Execute("yes");
            plain.Execute(null);

            Assert.Equal(new[] { "yes" }, seen);
            Assert.True(command.CanExecute("yes"));
            Assert.False(command.CanExecute("no"));
            // Without a predicate, the command is expected to allow any argument.
            Assert.True(new GenericCommand<string>(s => { }).CanExecute("any"));
            // A non-string argument fails with InvalidCastException, so the typed command casts
            // its argument rather than skipping one of the wrong type.
            Assert.Throws<InvalidCastException>(() => command.Execute(5));
            Assert.Equal(1, plainRuns);
            Assert.True(plain.CanExecute(null));
            // A null action is refused at construction.
            Assert.Throws<ArgumentNullException>(() => new GenericCommand(null));
        }

        [Fact]
        public void ProgressBarManagerCancelsOnlyWhenCancellableAndOncePerRun()
        {
            var manager = new ProgressBarManager();
            var cancelled = 0;
            manager.Cancelled += (s, e) => cancelled++;

            manager.Show();
            // Cancel on a shown but non-cancellable manager does nothing: it stays busy and not
            // cancelling, and no event is raised.
            manager.Cancel();
            Assert.True(manager.IsBusy);
            Assert.False(manager.IsCancelling);

            manager.Cancellable = true;
            manager.Cancel();
            // The second Cancel in the same run raises no further event, which keeps the count at
            // one.
            manager.Cancel();
            Assert.True(manager.IsCancelling);
            Assert.Equal(1, cancelled);

            // Close clears both flags, and Cancellable stays true, so the next Show starts a run
            // in which Cancel fires again.
            manager.Close();
            Assert.False(manager.IsBusy);
            Assert.False(manager.IsCancelling);
            manager.Show();
            manager.Cancel();
            Assert.Equal(2, cancelled);
        }

        [Fact]
        public void ProgressBarManagerNotifiesOnlyRealChangesOfMessageAndProgress()
        {
            var manager = new ProgressBarManager();
            var changes = new List<string>();
            manager.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            manager.Message = "a";
            manager.Message = "a";
            manager.Progress = 1;
            manager.Progress = 1;
            manager.Show();
            // Repeated Message and Progress values notify once each, but each Show notifies IsBusy
            // again even though it is already true.
            manager.Show();

            Assert.Equal(new[] { "Message", "Progress", "IsBusy", "IsBusy" }, changes);
        }

        [Fact]
        public void CelEntityNotifiesOnlyRealChanges()
        {
            var entity = new CelEntity();
            var changes = new List<string>();
            entity.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            entity.FileName = "a.CEL";
            entity.FileName = "a.CEL";
            entity.Barcode = "B1";
            entity.ArrayId = "ID1";
            entity.FileNameWithoutExtension = "a";
            entity.Extension = ".CEL";
            entity.FullPath = "/data/a.CEL";
            entity.ReferencedArrayFileFullPath = "/data/a.ARR";
            entity.ReferencedArrayFileFullPath = "/data/a.ARR";

            // Each setter notifies only on a change, so the two repeated assignments are missing
            // from the list.
            Assert.Equal(new[] { "FileName", "Barcode", "ArrayId", "FileNameWithoutExtension", "Extension", "FullPath", "ReferencedArrayFileFullPath" }, changes);
        }
    }
}
