/*
 * Hides the launcher window while the view model reports a running game and shows it again
 * afterwards. It also sends window closing to the view model's OnClosed subject, and lets the user
 * drag the window by pressing on a Rectangle.
 */
using System;
using Avalonia.Input;
using Avalonia.ReactiveUI;
using Gml.Launcher.ViewModels;
using ReactiveUI;

namespace Gml.Launcher.Views;

public partial class MainWindow : ReactiveWindow<MainWindowViewModel>
{
    public MainWindow()
    {
        this.WhenActivated(_ => { });
        InitializeComponent();
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);

        // Visibility only follows the game state when the data context is a MainWindowViewModel;
        // any other context subscribes to nothing.
        if (DataContext is MainWindowViewModel viewModel)
            viewModel.GameLaunched.Subscribe(isActive =>
            {
                if (isActive)
                {
                    Hide();
                }
                else
                {
                    Show();
                }
            });
    }

    protected override void OnClosed(EventArgs e)
    {
        SendCloseEvent();
        base.OnClosed(e);
    }

    private void SendCloseEvent()
    {
        if (DataContext is MainWindowViewModel viewModel)
        {
            // This runs from both OnClosed and the WindowClosed handler, so false may be pushed
            // more than once.
            viewModel.OnClosed.OnNext(false);
        }
    }

    protected override void OnPointerPressed(PointerPressedEventArgs e)
    {
        // Only presses whose source is a Rectangle start a window drag; presses on other elements
        // are ignored here.
        if (e.Source is Avalonia.Controls.Shapes.Rectangle)
        {
            base.BeginMoveDrag(e);
        }
    }

    private void WindowClosed(object? sender, EventArgs e)
    {
        SendCloseEvent();
    }
}
