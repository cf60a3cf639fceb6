/*
 * Exercises DiscoveredControllerDisplay through its labels, its cmdBlink button and its
 * BlinkCommand event. xUnit makes a new instance per test, so each test starts with a fresh panel
 * and an empty list that records each raised event as "command MAC".
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Com.ELBETO.VertX.ControllerDisplay;
using Com.ELBETO.VertX.ControllerLib;
using Xunit;

public class DiscoveredControllerDisplayTests
{
    readonly DiscoveredControllerDisplay panel = new DiscoveredControllerDisplay();
    readonly List<string> received = new List<string>();

    public DiscoveredControllerDisplayTests()
    {
        panel.BlinkCommand += (sender, e) => received.Add(e.Command + " " + e.MAC_Address);
    }

    /// <summary>
    /// Indexing [0] throws if no nested control is named cmdBlink.
    /// </summary>
    Button BlinkButton
    {
        get { return (Button)panel.Controls.Find("cmdBlink", true)[0]; }
    }

    static Controller Board(bool blinkState)
    {
        Controller c = new Controller();
        c.BoardType = "VX1";
        c.MACAddress = "00:11:22:33:44:55";
        c.HostName = "door-a";
        c.InternalID = "A1";
        c.IPAddress = "127.0.0.2";
        c.BlinkState = blinkState;
        return c;
    }

    [Fact]
    public void ShowsControllerInLabels()
    {
        panel.DisplayControllerData(Board(false));

        Assert.Equal("00:11:22:33:44:55", panel.MAC_Address);
        Assert.Equal("door-a", panel.Host_Name);
        Assert.Equal("VX1", panel.Board_Type);
        Assert.Equal("A1", panel.Internal_ID);
        Assert.Equal("127.0.0.2", panel.IP_Address);
        Assert.Empty(received);
    }

    [Fact]
    public void BlinkButtonTogglesCommandAndBlinkState()
    {
        // Clicking toggles: starting from BlinkState false, the first click raises ON, shows Blink
        // OFF and sets the board's BlinkState true; the second click reverses all three.
        Controller board = Board(false);
        panel.DisplayControllerData(board);

        BlinkButton.PerformClick();
        Assert.Equal("Blink OFF", BlinkButton.Text);
        Assert.True(board.BlinkState);

        BlinkButton.PerformClick();
        Assert.Equal("Blink ON", BlinkButton.Text);
        Assert.False(board.BlinkState);
        Assert.Equal(new[] { "ON 00:11:22:33:44:55", "OFF 00:11:22:33:44:55" }, received);
    }

    [Fact]
    public void DisplayControllerDataFollowsBlinkState()
    {
        panel.DisplayControllerData(Board(true));
        Assert.Equal("Blink OFF", BlinkButton.Text);
        // Events follow state changes: the first true raises ON, a repeated true raises nothing,
        // false raises OFF, and a repeated false raises nothing.
        panel.DisplayControllerData(Board(true));
        panel.DisplayControllerData(Board(false));
        Assert.Equal("Blink ON", BlinkButton.Text);
        panel.DisplayControllerData(Board(false));

        Assert.Equal(new[] { "ON 00:11:22:33:44:55", "OFF 00:11:22:33:44:55" }, received);
    }

    [Fact]
    public void BlinksPanelFilledThroughProperties()
    {
        // With no Controller shown, setting MAC_Address alone is enough for clicks to raise ON
        // then OFF with that MAC.
        panel.MAC_Address = "00:11:22:33:44:66";

        BlinkButton.PerformClick();
        BlinkButton.PerformClick();

        Assert.Equal(new[] { "ON 00:11:22:33:44:66", "OFF 00:11:22:33:44:66" }, received);
    }
}
