namespace AgentClient.Tests.Core.Telephony
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using AgentClient.Core.Snom;
    using AgentClient.Core.TapiCore;
    using SnomPhone;
    using Xunit;

    /// <summary>
    /// The client's TAPI layer on the line device of the telephony stand-in (tapi.txt), and its
    /// desk-phone line against the Snom phone stand-in, as an agent's line uses them.
    /// </summary>
    public class TapiLineTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            for (var end = DateTime.Now.AddSeconds(10); DateTime.Now < end; Thread.Sleep(50))
                if (condition())
                    return true;
            return false;
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void LineDialsHoldsAndHangsUpAndReopensForTheNextCall()
        {
            using (var tapi = new Tapi("Test", -1, null))
            {
                var line = tapi.AllLines.Single();
                Assert.Equal("1002", line.DialableAddress);
                Assert.Equal(line, tapi.GetTapiLine("1002"));
                Assert.Equal(LineReturn.OK, line.Open());

                var states = new List<LINECALLSTATE>();
                var call = line.MakeCall("0309998877");
                call.CallState += (sender, args) => { lock (states) states.Add(args.NewState); };
                Assert.True(WaitFor(() => call.LineCallState == LINECALLSTATE.CONNECTED), "not connected");
                Assert.Equal(1, line.CallsCount);

                call.Hold();
                Assert.True(WaitFor(() => call.LineCallState == LINECALLSTATE.ONHOLD), "not on hold");
                call.Unhold();
                Assert.True(WaitFor(() => call.LineCallState == LINECALLSTATE.CONNECTED), "not back");
                call.Drop();
                Assert.True(WaitFor(() => { lock (states) return states.Contains(LINECALLSTATE.IDLE); }), "not dropped");
                lock (states)
                    Assert.Equal(new[] { LINECALLSTATE.DIALTONE, LINECALLSTATE.PROCEEDING, LINECALLSTATE.RINGBACK, LINECALLSTATE.CONNECTED,
                        LINECALLSTATE.ONHOLD, LINECALLSTATE.CONNECTED, LINECALLSTATE.DISCONNECTED, LINECALLSTATE.IDLE }, states.ToArray());

                // Leitung zurücksetzen closes the line and opens it again; a call then goes through.
                Assert.Equal(LineReturn.OK, line.Close());
                Assert.False(line.IsOpen);
                var next = line.MakeCall("0301112233");
                Assert.True(WaitFor(() => next.LineCallState == LINECALLSTATE.CONNECTED), "no call after reopening");
            }
        }

        [Fact]
        public void DeskPhoneThatCannotBeReachedGivesItsOwnError()
        {
            // Nothing answers at the phone's port.
            Assert.Throws<WebException>(() => new AgentClient.Core.Snom.SnomPhone.SnomPhone("127.0.0.1:" + FreePort()));
        }

        [Fact]
        public void DeskPhoneLineRegistersDialsAndFollowsThePhonesEvents()
        {
            var port = FreePort();
            var phone = new DeskPhone(Path.Combine(Path.GetDirectoryName(typeof(DeskPhone).Assembly.Location), "phone.txt"));
            phone.Start(port);
            try
            {
                using (var tapi = new Tapi("Test", -1, null))
                {
                    tapi.SnomInfo = new SnomInfo { SnomIp = "127.0.0.1", SnomPort = (ushort)port, WebUser = "admin", WebPwd = "secret", OwnPort = (ushort)FreePort(), IsValid = true };
                    var line = (SnomLine)tapi.Lines.Single();
                    Assert.Equal("1002", line.DialableAddress);
                    var newCalls = 0;
                    var counts = new List<int>();
                    line.NewCall += (sender, args) => Interlocked.Increment(ref newCalls);
                    line.CallsCountChanged += (sender, args) => { lock (counts) counts.Add(args.IntegerValue); };
                    var closed = 0;
                    line.Closed += (sender, args) => Interlocked.Increment(ref closed);

                    phone.Command("ring 030555");
                    Assert.True(WaitFor(() => newCalls > 0), "the line did not follow the incoming call");
                    phone.Command("answer");
                    Assert.True(WaitFor(() => { lock (counts) return counts.Contains(1); }), "the line did not follow the answer");
                    phone.Command("hangup");
                    Assert.True(WaitFor(() => { lock (counts) return counts.LastOrDefault() == 0 && counts.Count > 1; }), "the line did not follow the hang-up");
                    Assert.True(WaitFor(() => closed > 0), "the line did not report the call's end");

                    line.MakeCall("309998877");
                    Assert.Equal("calling", phone.State);
                    Assert.Equal("0309998877", phone.Remote);

                    // As the client does on exit: the desk-phone line is disposed, its event listener stops.
                    line.Dispose();

                    // Nor does it ask the phone for its state any more: a call ringing there then, for
                    // longer than the 3 seconds between two state checks, is not taken up.
                    var offered = newCalls;
                    phone.Command("hangup");
                    phone.Command("ring 030555");
                    Thread.Sleep(4000);
                    Assert.Equal(offered, newCalls);
                }
            }
            finally
            {
                phone.Stop();
            }
        }
    }
}
