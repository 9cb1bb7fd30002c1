/*
 * Shows one image in a modal popup with pinch zoom, drag panning, zoom buttons and a full-screen
 * toggle. The constructor builds the whole view tree in code, sized from the current screen, and
 * wires every gesture and button to the private handlers below. Pinch and the zoom buttons share
 * one scale value, so each picks up from where the other left off. Pan keeps its own start
 * offsets, and reset clears both scale and offset. The full-screen toggle changes only the scroll
 * view's size requests.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace DoceFinance_MVVM.Dialogs;

public class ImageViewerPopup : Popup
{
    /// <summary>
    /// Every gesture and button changes this image's Scale and Translation, never the container or
    /// the scroll view.
    /// </summary>
    private Image _image;
    private ScrollView _scrollView;
    /// <summary>
    /// Starts false to match the constructor's layout, so the first toggle expands.
    /// </summary>
    private bool _isFullscreen = false;
    private const double _minScale = 0.5;
    private const double _maxScale = 5.0;
    private const double _zoomStep = 0.5;
    /// <summary>
    /// The one zoom factor used by both pinch and the buttons; 1.0 is the natural size.
    /// </summary>
    private double _currentScale = 1.0;
    /// <summary>
    /// Translation captured when a drag starts, so a second drag continues from where the first one
    /// ended instead of jumping back.
    /// </summary>
    private double _panStartX;
    private double _panStartY;

    public ImageViewerPopup(ImageSource imageSource, string title = "Visualizar Imagem")
    {
        // Dynamic sizes based on screen
        var screenHeight = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
        var screenWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
        var popupHeight = screenHeight * 0.9;
        var popupWidth = screenWidth * 0.95;
        // The image is a square that fits both the width and the height; for a 400 by 800 screen,
        // popupWidth is 380 and popupHeight is 720, so imageSize is min(342, 612) = 342.
        var imageSize = Math.Min(popupWidth * 0.9, popupHeight * 0.85);
        
        // Outer border with rounded corners and shadow
        var borderColor = Color.FromArgb("#000000");
        var textColor = Colors.White;
        var surfaceColor = Color.FromArgb("#374151");
        
        // Only the width is fixed; height is capped, so the popup can shrink to fit short content.
        var border = new Border
        {
            Background = borderColor,
            StrokeShape = new RoundRectangle { CornerRadius = 16 },
            Stroke = surfaceColor,
            StrokeThickness = 1,
            Shadow = new Shadow
            {
                Brush = Brush.Black,
                Opacity = 0.3f,
                Offset = new Point(0, 8),
                Radius = 20
            },
            Padding = 0,
            WidthRequest = popupWidth,
            MaximumHeightRequest = popupHeight,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };

        // Rows are header, image, zoom bar and footer; only the image row is Star, so the scroll
        // view takes whatever height the three Auto rows leave.
        var mainGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            }
        };

        // Header
        var headerGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto }
            },
            Padding = new Thickness(20, 15, 20, 10),
            BackgroundColor = Color.FromArgb("#1F2937")
        };

        var titleLabel = new Label
        {
            Text = title,
            TextColor = textColor,
            FontSize = 18,
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start
        };

        var closeButton = new Button
        {
            Text = "✕",
            TextColor = textColor,
            BackgroundColor = Colors.Transparent,
            FontSize = 20,
            FontAttributes = FontAttributes.Bold,
            WidthRequest = 40,
            HeightRequest = 40,
            CornerRadius = 20,
            BorderWidth = 0,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center
        };
        // The close task is discarded, so the click handler returns at once without awaiting the
        // popup's dismissal.
        closeButton.Clicked += (s, e) => _ = CloseAsync();

        headerGrid.Add(titleLabel, 0, 0);
        headerGrid.Add(closeButton, 1, 0);

        // ScrollView for zoom
        _scrollView = new ScrollView
        {
            Orientation = ScrollOrientation.Both,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Default,
            VerticalScrollBarVisibility = ScrollBarVisibility.Default,
            Padding = new Thickness(20, 10, 20, 10)
        };

        // Container for image
        var imageContainer = new Grid
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            MinimumWidthRequest = imageSize,
            MinimumHeightRequest = imageSize
        };

        _image = new Image
        {
            Source = imageSource,
            Aspect = Aspect.AspectFit,
            WidthRequest = imageSize,
            HeightRequest = imageSize,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };

        // Pinch to zoom gesture
        var pinchGesture = new PinchGestureRecognizer();
        // Both recognizers sit on the image itself, which is why the handlers can cast the sender
        // back to Image.
        pinchGesture.PinchUpdated += OnPinchUpdated;
        _image.GestureRecognizers.Add(pinchGesture);

        // Pan gesture for moving image
        var panGesture = new PanGestureRecognizer();
        panGesture.PanUpdated += OnPanUpdated;
        _image.GestureRecognizers.Add(panGesture);

        imageContainer.Add(_image);
        _scrollView.Content = imageContainer;

        // Zoom controls
        var zoomControls = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 10,
            Padding = new Thickness(20, 10, 20, 10),
            BackgroundColor = Color.FromArgb("#1F2937")
        };

        var zoomOutButton = new Button
        {
            Text = "🔍-",
            TextColor = Colors.White,
            BackgroundColor = Color.FromArgb("#374151"),
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            CornerRadius = 20,
            WidthRequest = 50,
            HeightRequest = 50,
            Padding = 0
        };
        zoomOutButton.Clicked += (s, e) => ZoomOut();

        var zoomInButton = new Button
        {
            Text = "🔍+",
            TextColor = Colors.White,
            BackgroundColor = Color.FromArgb("#374151"),
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            CornerRadius = 20,
            WidthRequest = 50,
            HeightRequest = 50,
            Padding = 0
        };
        zoomInButton.Clicked += (s, e) => ZoomIn();

        var resetZoomButton = new Button
        {
            Text = "↺",
            TextColor = Colors.White,
            BackgroundColor = Color.FromArgb("#374151"),
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            CornerRadius = 20,
            WidthRequest = 50,
            HeightRequest = 50,
            Padding = 0
        };
        resetZoomButton.Clicked += (s, e) => ResetZoom();

        var fullscreenButton = new Button
        {
            Text = "⛶",
            TextColor = Colors.White,
            BackgroundColor = Color.FromArgb("#8B5CF6"),
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            CornerRadius = 20,
            WidthRequest = 50,
            HeightRequest = 50,
            Padding = 0
        };
        fullscreenButton.Clicked += (s, e) => ToggleFullscreen();

        // Buttons are added in a different order than they are declared, so the row reads zoom in,
        // zoom out, reset, full screen.
        zoomControls.Add(zoomInButton);
        zoomControls.Add(zoomOutButton);
        zoomControls.Add(resetZoomButton);
        zoomControls.Add(fullscreenButton);

        // Footer actions
        var actionsLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 15,
            Padding = new Thickness(20, 10, 20, 20)
        };

        var actionCloseButton = new Button
        {
            Text = "Fechar",
            TextColor = textColor,
            BackgroundColor = surfaceColor,
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            CornerRadius = 8,
            Padding = new Thickness(20, 12),
            HorizontalOptions = LayoutOptions.Center
        };
        actionCloseButton.Clicked += (s, e) => _ = CloseAsync();

        actionsLayout.Add(actionCloseButton);

        mainGrid.Add(headerGrid, 0, 0);
        mainGrid.Add(_scrollView, 0, 1);
        mainGrid.Add(zoomControls, 0, 2);
        mainGrid.Add(actionsLayout, 0, 3);

        border.Content = mainGrid;
        Content = border;
    }

    /// <summary>
    /// The scale grows by multiplication on each update, and the range is enforced only when the
    /// pinch ends.
    /// </summary>
    private void OnPinchUpdated(object? sender, PinchGestureUpdatedEventArgs e)
    {
        if (sender is Image image)
        {
            switch (e.Status)
            {
                case GestureStatus.Running:
                    // Each update's Scale is multiplied into the running total. For example, 1.0
                    // followed by updates of 1.2 and 1.5 gives 1.8. While the fingers are down,
                    // the value may go past 0.5 to 5.0.
                    _currentScale *= e.Scale;
                    image.Scale = _currentScale;
                    break;
                // On release the scale is pulled back into 0.5 to 5.0. A value already in range is
                // left as is.
                case GestureStatus.Completed:
                    // Clamp scale
                    if (_currentScale < _minScale)
                    {
                        _currentScale = _minScale;
                        image.Scale = _currentScale;
                    }
                    else if (_currentScale > _maxScale)
                    {
                        _currentScale = _maxScale;
                        image.Scale = _currentScale;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Offsets are absolute. Each running update sets the translation to the start offset plus the
    /// total movement since the drag began, rather than adding up deltas.
    /// </summary>
    private void OnPanUpdated(object? sender, PanUpdatedEventArgs e)
    {
        if (sender is Image image)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    _panStartX = image.TranslationX;
                    _panStartY = image.TranslationY;
                    break;
                case GestureStatus.Running:
                    // TotalX and TotalY are measured from where the gesture started, which is why
                    // the saved start offset is added and not the previous value.
                    image.TranslationX = _panStartX + e.TotalX;
                    image.TranslationY = _panStartY + e.TotalY;
                    break;
                // When the drag ends with either axis more than 200 units from center, both axes
                // snap back to zero. For example, an offset of (150, -230) resets because 230 is
                // over 200.
                case GestureStatus.Completed:
                    // Reset if image moved too far
                    var maxTranslation = 200;
                    if (Math.Abs(image.TranslationX) > maxTranslation || 
                        Math.Abs(image.TranslationY) > maxTranslation)
                    {
                        image.TranslationX = 0;
                        image.TranslationY = 0;
                    }
                    break;
            }
        }
    }

    private void ZoomIn()
    {
        // Steps up by 0.5 and caps at 5.0. For example, 1.0 becomes 1.5, and 4.8 becomes 5.0
        // rather than 5.3. At the cap, nothing changes.
        if (_currentScale < _maxScale)
        {
            _currentScale = Math.Min(_currentScale + _zoomStep, _maxScale);
            _image.Scale = _currentScale;
        }
    }

    private void ZoomOut()
    {
        // Steps down by 0.5 and floors at 0.5. For example, 1.0 becomes 0.5, and 0.7 becomes 0.5
        // rather than 0.2.
        if (_currentScale > _minScale)
        {
            _currentScale = Math.Max(_currentScale - _zoomStep, _minScale);
            _image.Scale = _currentScale;
        }
    }

    /// <summary>
    /// Restores the natural size and centers the image again, undoing both pinch or button zoom and
    /// any pan offset.
    /// </summary>
    private void ResetZoom()
    {
        _currentScale = 1.0;
        _image.Scale = _currentScale;
        _image.TranslationX = 0;
        _image.TranslationY = 0;
    }

    /// <summary>
    /// The screen size is read again on each toggle, so it reflects the display at the time of the
    /// click rather than at construction. Only the scroll view changes here; the border keeps the
    /// width request and height cap set in the constructor.
    /// </summary>
    private void ToggleFullscreen()
    {
        _isFullscreen = !_isFullscreen;
        
        if (_isFullscreen)
        {
            // Expand to full screen
            var screenHeight = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            var screenWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
            
            // In full-screen mode, the scroll view requests the whole screen size in
            // device-independent units and asks to fill and expand in both directions.
            _scrollView.WidthRequest = screenWidth;
            _scrollView.HeightRequest = screenHeight;
            _scrollView.HorizontalOptions = LayoutOptions.FillAndExpand;
            _scrollView.VerticalOptions = LayoutOptions.FillAndExpand;
        }
        else
        {
            // Return to original size
            var screenHeight = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            var screenWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
            // These are the same 90 percent height and 95 percent width fractions the constructor
            // uses for the border.
            var popupHeight = screenHeight * 0.9;
            var popupWidth = screenWidth * 0.95;
            
            _scrollView.WidthRequest = popupWidth;
            _scrollView.HeightRequest = popupHeight;
            // Centering the scroll view undoes the fill-and-expand options set when full screen
            // was turned on.
            _scrollView.HorizontalOptions = LayoutOptions.Center;
            _scrollView.VerticalOptions = LayoutOptions.Center;
        }
    }
}
