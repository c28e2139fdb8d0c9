// Stand-in for the GamerVII.Notification.Avalonia package (not served here): a list of
// messages, each of which leaves after a few seconds.
using System;
using System.Collections.ObjectModel;
using Avalonia.Threading;

namespace GamerVII.Notification.Avalonia;

public record NotificationMessage(string Title, string Message);

public class NotificationMessageManager
{
    public ObservableCollection<NotificationMessage> Messages { get; } = new();

    public void Queue(string title, string message)
    {
        var item = new NotificationMessage(title, message);
        Messages.Add(item);
        DispatcherTimer.RunOnce(() => Messages.Remove(item), TimeSpan.FromSeconds(5));
    }
}
