/*
 * Event signatures of the UI: a state change of UICore, and a panel shown or hidden.
 */

namespace Clicker
{
    public delegate void OnUIStateChanged(UIState state);

    public delegate void OnShow();

    public delegate void OnHide();
}
