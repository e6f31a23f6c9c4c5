using System;
using Setup;
using Xunit;

// The client against the backoffice stand-in (stubs/Backoffice), started in-process on a free port.
[Collection("Serial")]
public class BackofficeTests : IDisposable {
    private readonly BackofficeServer server;

    public BackofficeTests() {
        server = StandIn.Start();
    }

    public void Dispose() {
        StandIn.Stop(server);
    }


    [Fact]
    public void RefusedRegistrationIsNotSaved() {
        var status = Mutual.SaveRegistrationLocalAndRemote("ABCDE-12345-FGHIJ-67890");

        Assert.Equal(RegStatusEnum.Error, status.Status);
        Assert.Null(Mutual.RegisteredKey);
    }

    [Fact]
    public void RemoteConfigCarriesTheServedFields() {
        var config = new Backoffice(Mutual.RegisteredKey).RemoteConfig();

        Assert.Equal("1-800-555-0199", config.PhoneNum);
        // The banner is expected as the base address read from the environment, followed by the
        // file name.
        Assert.Equal(Environment.GetEnvironmentVariable(Backoffice.BaseAddressVariable) + "bannerhometrial.png", config.Bannerhometrial);
        Assert.False(config.NeedsRenewal);
    }

    [Fact]
    public void UnreachableServerGivesTheFallbackConfig() {
        // Dispose still calls StandIn.Stop on this same server afterwards.
        server.Stop();

        var config = new Backoffice(Mutual.RegisteredKey).RemoteConfig();

        Assert.Equal(string.Empty, config.PhoneNum);
        Assert.Null(config.Bannerhometrial);
        Assert.False(config.NeedsRenewal);
    }
}
