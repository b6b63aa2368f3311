/*
 * Wraps one CredentialLog for a diagnostics list, turning it into type, summary and local date and
 * time strings, and exposing share and delete commands. Both constructors run SetDetails, which
 * builds the share command. That command writes the log to a text file in the app cache and passes
 * the file to the platform share sheet. A delete command exists only when a delete callback is
 * supplied.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.PresentationLogs.Domain;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using File = System.IO.File;

namespace GarviRex.Forms.Features.Diagnostics.ViewModels
{
    public class DiagnosticLogItemViewModel : BaseViewModel
    {
        private ICommand shareLogCommand;
        private ICommand deleteCommand;

        public DiagnosticLogItemViewModel(CredentialLog source)
        {
            SetDetails(source);
        }

        public DiagnosticLogItemViewModel(CredentialLog source, Func<DiagnosticLogItemViewModel, Task> deleteMethod)
        {
            this.SetDetails(source);

            // The callback receives this item. The single-argument constructor leaves
            // DeleteCommand null.
            this.DeleteCommand = new AsyncCommand(() => deleteMethod(this));
        }

        public string Type { get; set; }
        public string Summary { get; set; }
        public string OccuredDate { get; set; }
        public string OccuredTime { get; set; }
        public CredentialLog Source { get; set; }

        public ICommand ShareLogCommand
        {
            get => shareLogCommand;
            set
            {
                // Skips the change notification when the same command is assigned again.
                if (object.Equals(value, shareLogCommand))
                    return;

                shareLogCommand = value;
                OnPropertyChanged(nameof(ShareLogCommand));
            }
        }

        public ICommand DeleteCommand
        {
            get => deleteCommand;
            set
            {
                if (object.Equals(value, deleteCommand))
                    return;

                deleteCommand = value;
                OnPropertyChanged(nameof(DeleteCommand));
            }
        }

        private void SetDetails(CredentialLog source)
        {
            Source = source;
            // Both enums are formatted with "G", so Type is their names joined by a space, such as
            // "A B".
            Type = $"{source.CredentialType.ToString("G")} {source.LogType.ToString("G")}";
            Summary = source.Summary;
            var occured = source.Occured.ToLocalTime();
            OccuredDate = occured.ToString("yyyy-MM-dd");
            // hh is the 12-hour clock, so the AM/PM designator tt is needed to tell morning from
            // evening.
            OccuredTime = occured.ToString("hh:mm:ss tt");
            ShareLogCommand = new AsyncCommand(async () =>
            {
                var text = new StringBuilder();
                text.AppendLine(Type);
                text.AppendLine(Summary);
                text.AppendLine(source.Details ?? "--no details--");
                // Uses hyphens where OccuredTime has colons, so the time is safe to use in a file
                // name. Logs of the same type and second produce the same name, and WriteAllText
                // overwrites the earlier file.
                var fileName = $"Log {Type} {occured.ToString("yyyy-MM-dd hh-mm-ss tt")}.txt";
                var fileNameWithPath = Path.Combine(FileSystem.CacheDirectory,fileName);
                File.WriteAllText(fileNameWithPath,text.ToString());
                await Share.RequestAsync(new ShareFileRequest { File = new ShareFile(fileNameWithPath), Title = "Share Log (may have personal information)" });
            });
        }
    }
}
