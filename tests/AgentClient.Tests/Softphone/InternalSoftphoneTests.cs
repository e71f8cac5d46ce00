namespace AgentClient.Tests.Softphone
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using AgentClient.CrossCutting.SoftphoneInterface;
    using AgentClient.Softphone;
    using AgentClient.Softphone.HeadsetStates;
    using Xunit;

    public class InternalSoftphoneTests
    {
        [Fact]
        public void HeadsetAdapterAttachedTwiceStaysAfterOneDetach()
        {
            var adapter = HeadsetStateAdapter.Attach();
            HeadsetStateAdapter.Attach();
            HeadsetStateAdapter.Detach();

            Assert.Same(adapter, HeadsetStateAdapter.Attach());
            HeadsetStateAdapter.Detach();
            HeadsetStateAdapter.Detach();
        }

        [Fact]
        public void DialerCallReachesTheEngineAndItsStateComesBack()
        {
            var softphone = (ISoftphone)new InternalSoftphone(new Version(1, 0));
            var tones = new List<DualToneMultiFrequencyTones>();
            var passwordSent = new ManualResetEventSlim();
            var answerStateChanged = false;
            softphone.AbleAnswerCallChanged += (sender, args) => answerStateChanged = true;
            softphone.DtmfStarted += (sender, args) =>
            {
                tones.Add(args.Tone);
                if (tones.Count == 2)
                {
                    passwordSent.Set();
                }
            };

            // The dialer's password is sent as tones once the engine reports the call connected.
            softphone.ConnectDialer("Agent One", "4711", "127.0.0.1", "12");

            Assert.True(passwordSent.Wait(10000));
            Assert.Equal(new List<DualToneMultiFrequencyTones> { DualToneMultiFrequencyTones.One, DualToneMultiFrequencyTones.Two }, tones);
            Assert.True(answerStateChanged);
            Assert.False(softphone.AbleToStartTestCall);

            softphone.HangUpCall();

            Assert.True(SpinWait.SpinUntil(() => softphone.AbleToStartTestCall, 5000));
            softphone.Dispose();
        }

        [Fact]
        public void DisposedSoftphoneLeavesNoHandlerOnTheHeadsetSessions()
        {
            var softphone = new InternalSoftphone(new Version(1, 0));
            var engine = typeof(InternalSoftphone).GetField("softphoneEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(softphone);

            softphone.Dispose();

            // The headset sessions outlive the softphone, so none of their events may still reach its engine.
            foreach (var session in new object[] { AgentClient.Softphone.Plantronics.Spokes.Instance, AgentClient.Softphone.Plantronics3.Spokes.Instance })
            {
                foreach (var field in session.GetType().BaseType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    var handler = field.GetValue(session) as Delegate;
                    if (handler != null)
                    {
                        Assert.DoesNotContain(handler.GetInvocationList(), h => h.Target == engine);
                    }
                }
            }
        }
    }
}
