using System.Threading;
using SelraVio;
using Xunit;

// The controller's state is process-wide, so its tests stay in this one class and run in turn.
public class MotionControlTests
{
    public MotionControlTests()
    {
        EvviTia.InitDevice_PC_Local_Controler(0, "");
        Assert.Equal(0, EvviTia.ConnectControlServer("127.0.0.1", 5000, out string _));
    }

    [Fact]
    public void ConnectControlServerAcceptsAnIpv4AddressAndReportsABadOne()
    {
        // The constructor has already connected, so the state reads 1.
        Assert.Equal(1, EvviTia.beCurConnectServerAndInterfaceBoard());

        // A host name is expected to fail, and the message must name it.
        Assert.NotEqual(0, EvviTia.ConnectControlServer("controller.local", 5000, out string message));
        Assert.Contains("controller.local", message);
    }

    [Fact]
    public void ProgramResultsCanBeReadBack()
    {
        // Axis 2 is mapped for thread 0 so the SGO below is accepted; the error tests show that an
        // unmapped axis raises an error.
        EvviTia.SET_AXIS_MAP(0, 1, 0, 2);
        EvviTia.SET_REG_VAL(0, 10, 2.5);
        // Register 11 receives register 10 plus 4: 2.5 + 4 = 6.5.
        EvviTia.ADD_R_C(0, 10, 11, 4);
        EvviTia.SGO(0, 2, 12.5);
        Assert.Equal(0, EvviTia.WaitForAllInsFinish(0));

        double[] regs = new double[2];
        // Registers 10 through 11 inclusive fill the two slots.
        Assert.Equal(0, EvviTia.ReadControlerRegVal(0, 10, 11, regs));
        Assert.Equal(new[] { 2.5, 6.5 }, regs);

        double[] pos = new double[4];
        // count passes the buffer capacity; axis 2's position lands at index 2.
        int count = pos.Length;
        Assert.Equal(0, EvviTia.GetCurOutputPos(pos, ref count));
        Assert.Equal(12.5, pos[2]);
    }

    [Fact]
    public void OnErrorIsRaisedOnlyWhileEnabled()
    {
        EvviTia.ErrorMsgEventArgs raised = null;
        var signal = new ManualResetEventSlim();
        EvviTia.ErrorMsgEventHandler handler = (s, e) => { raised = e; signal.Set(); };
        EvviTia.OnError += handler;
        try
        {
            EvviTia.EnableOnErrorEvent();
            EvviTia.SGO(3, 7, 1.0);   // axis 7 was never mapped
            Assert.True(signal.Wait(5000));
            Assert.Equal(3, raised.Thread);
            Assert.Equal(1, raised.Instruction);
            Assert.Contains("axis 7", raised.ErrorString);
            Assert.NotEqual(0, raised.Code);

            EvviTia.DisableOnErrorEvent();
            // The pause lets any event still in flight from the first error arrive before the
            // reset, so it cannot satisfy the wait below.
            Thread.Sleep(100);
            signal.Reset();
            EvviTia.SGO(3, 7, 2.0);
            Assert.False(signal.Wait(300));

            int thread = 0, len = 0, code = 0;
            long ins = 0;
            // With the event disabled, the error is still readable by polling GetError.
            EvviTia.GetError(ref thread, ref ins, out string text, ref len, ref code);
            Assert.Contains("axis 7", text);
        }
        finally
        {
            // Disabling and unsubscribing in finally keeps a failed assertion from leaving this
            // handler active for later tests.
            EvviTia.DisableOnErrorEvent();
            EvviTia.OnError -= handler;
        }
    }

    [Fact]
    public void OnErrorKeepsPollingAfterASubscriberThrows()
    {
        int calls = 0;
        var signal = new ManualResetEventSlim();
        EvviTia.ErrorMsgEventHandler handler = (s, e) =>
        {
            // The first call throws. The signal is set only if a second error still reaches the
            // handler, which proves polling survived the exception.
            if (Interlocked.Increment(ref calls) == 1)
                throw new System.InvalidOperationException("subscriber failed");
            signal.Set();
        };
        EvviTia.OnError += handler;
        try
        {
            EvviTia.EnableOnErrorEvent();
            EvviTia.SGO(3, 7, 1.0);   // axis 7 was never mapped
            EvviTia.SGO(3, 7, 2.0);
            Assert.True(signal.Wait(5000));
        }
        finally
        {
            EvviTia.DisableOnErrorEvent();
            EvviTia.OnError -= handler;
        }
    }
}
