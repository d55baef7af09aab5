/*
 * Drives the script through the stub base, checking that state_entry listens on channel 171800 and
 * that only chat from something the owner owns sets textures.
 */
using System.Linq;
using Xunit;

public class XEngineScriptTests
{
    SecondLife.XEngineScript script = new(null) { Owner = "owner" };

    [Fact]
    public void ListensOnChannel171800()
    {
        script.default_event_state_entry();
        Assert.Equal(171800, script.Channel);
    }

    [Fact]
    public void SetsTheTextureOnLinks2To20OnlyForTheOwner()
    {
        script.Owners["hud"] = "owner";
        script.default_event_listen(new(171800), "", "stranger", "T");
        Assert.Empty(script.Textures);
        script.default_event_listen(new(171800), "", "hud", "T");
        // Expects face 0 on links 3 and 19 and every face, -1, on the other links.
        Assert.Equal(Enumerable.Range(2, 19).ToDictionary(l => (l, l == 3 || l == 19 ? 0 : -1), l => "T"), script.Textures);
    }
}
