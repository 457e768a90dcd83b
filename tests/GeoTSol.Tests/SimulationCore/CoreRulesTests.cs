using System.Globalization;
using BravoMex.Simulation.Core;
using Xunit;

namespace GeoTSol.Tests.SimulationCore
{
    public class CoreRulesTests
    {
        private static SimulationInfo Info(TimeController time)
        {
            var info = new SimulationInfo(new SimulationLoggingInfo());
            info.SetTimeControler(time);
            time.Initialise();
            return info;
        }

        [Fact]
        public void StepsEndOnLogPointsAndStopAndReduceNotBelowMinimum()
        {
            // start 0, stop 5400, log every 3600 s, steps 900..3600 s
            var time = new TimeController(0, 5400, 3600, 900, 3600, 0);
            time.Initialise();
            Assert.Equal(3600, time.StepSize);

            time.ReduceStepSize();
            Assert.Equal(1800, time.StepSize);
            time.ReduceStepSize(100);
            Assert.Equal(900, time.StepSize);
            Assert.False(time.CanReduceStepSize);

            time.TimePlusOneTimeStep();
            time.RaiseStepSize(3600);
            Assert.Equal(2700, time.StepSize);   // cut at the log point 3600
            time.TimePlusOneTimeStep();
            time.RaiseStepSize(3600);
            Assert.Equal(1800, time.StepSize);   // cut at the stop time 5400
        }

        [Fact]
        public void PortValueIsHandedOverWithinItsStepOnly()
        {
            var time = new TimeController(0, 7200, 3600, 1800, 1800, 0);
            var info = Info(time);
            var source = new KonstanteVorgabe("source", info);
            var sink = new AusgangGleichEingang("sink", info);
            var connection = source.wertOut.MakeConnection();
            sink.wertIn.SetConnection(connection);
            connection.Initialise();

            Assert.False(sink.wertIn.NewValueAvailable);
            source.wertOut.NewValue = 5;
            Assert.True(sink.wertIn.NewValueAvailable);
            Assert.Equal(5, sink.wertIn.NewValue);
            Assert.Throws<SimulationException>(() => source.wertOut.NewValue = 6);

            connection.PrepareForNextStep();
            time.TimePlusOneTimeStep();
            Assert.False(sink.wertIn.NewValueAvailable);
            Assert.Equal(5, sink.wertIn.OldValue);
        }

        [Fact]
        public void LogOfAverageAndSumPortsCoversTheLogInterval()
        {
            var time = new TimeController(0, 3600, 3600, 1800, 1800, 0);
            var info = Info(time);
            var meteo = new MeteoBlock("meteo", info);
            meteo.IrradianceGlobalOut.NewValue = 100;   // W/m², first half hour
            meteo.IrradiationGlobalOut.NewValue = 100 * 1800.0;
            time.TimePlusOneTimeStep();
            meteo.IrradianceGlobalOut.NewValue = 300;
            meteo.IrradiationGlobalOut.NewValue = 300 * 1800.0;
            time.TimePlusOneTimeStep();

            Assert.Equal("200", meteo.IrradianceGlobalOut.Log());
            Assert.Equal((400 * 1800.0).ToString(CultureInfo.InvariantCulture), meteo.IrradiationGlobalOut.Log());
        }

        [Fact]
        public void InterpolationsBetweenAndBeyondThePoints()
        {
            var line = new LinearInterpolation(new double[] { 0, 10, 20 }, new double[] { 1, 3, 2 });
            Assert.Equal(2.0, line.GetY(5), 10);
            Assert.Equal(2.5, line.GetY(15), 10);
            Assert.Equal(1.0, line.GetY(-5));
            Assert.Equal(2.0, line.GetY(99));

            // steps of 2 from 0 s, 5 from 3600 s, 1 from 7200 s on
            var steps = new PiecewiseConstantFunction("", 3);
            steps.SetAbscissa(new[] { 0, 3600, 7200 });
            steps.SetOrdinate(new double[] { 2, 5, 1 });
            Assert.Equal(1800 * 2 + 3600 * 5 + 1800 * 1, steps.GetIntegral(1800, 9000), 6);
            Assert.Equal(0, steps.IdxLow);
        }
    }
}
