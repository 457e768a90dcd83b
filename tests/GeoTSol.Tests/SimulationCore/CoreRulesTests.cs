/*
 * These tests check the rules of the simulation core directly, without the program's UI: time step
 * control, port handover, logging, interpolation and several blocks. Info creates a SimulationInfo
 * bound to a given TimeController and initialises that controller. Each block is built against
 * that info, its inputs are connected with MakeConnection before values are written, and it is
 * initialised where the block needs it. SimulateTimeStep is then called with null step references,
 * and the returned status and output port values are checked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BravoMex.Simulation.Core;
using Xunit;

namespace GeoTSol.Tests.SimulationCore
{
    public class CoreRulesTests
    {
        /// <summary>
        /// The controller is attached to the info first and initialised afterwards, so blocks built
        /// on this info see a prepared time.
        /// </summary>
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
            // After Initialise the step starts at the maximum of 3600 s.
            Assert.Equal(3600, time.StepSize);

            // With no argument the step is halved, from 3600 to 1800. A request for 100 s then
            // ends at the 900 s minimum, and no further reduction is possible.
            time.ReduceStepSize();
            Assert.Equal(1800, time.StepSize);
            time.ReduceStepSize(100);
            Assert.Equal(900, time.StepSize);
            Assert.False(time.CanReduceStepSize);

            // Time moves to 900 s. A raise to 3600 s would cross the log point at 3600 s, so the
            // step becomes 3600 - 900 = 2700.
            time.TimePlusOneTimeStep();
            time.RaiseStepSize(3600);
            Assert.Equal(2700, time.StepSize);   // cut at the log point 3600
            // Time is now 3600 s. A 3600 s step would end past the stop at 5400 s, so it is cut to
            // 5400 - 3600 = 1800.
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
            // The connection is made from the output, attached to the sink's input and initialised
            // before any value is written.
            var connection = source.wertOut.MakeConnection();
            sink.wertIn.SetConnection(connection);
            connection.Initialise();

            Assert.False(sink.wertIn.NewValueAvailable);
            source.wertOut.NewValue = 5;
            Assert.True(sink.wertIn.NewValueAvailable);
            Assert.Equal(5, sink.wertIn.NewValue);
            // Writing a second value within the same step throws.
            Assert.Throws<SimulationException>(() => source.wertOut.NewValue = 6);

            // PrepareForNextStep followed by a time advance clears the new value, and the 5
            // written in the last step becomes OldValue.
            connection.PrepareForNextStep();
            time.TimePlusOneTimeStep();
            Assert.False(sink.wertIn.NewValueAvailable);
            Assert.Equal(5, sink.wertIn.OldValue);
        }

        [Fact]
        public void LogOfAverageAndSumPortsCoversTheLogInterval()
        {
            // A one-hour run with one 3600 s log interval made of two 1800 s steps.
            var time = new TimeController(0, 3600, 3600, 1800, 1800, 0);
            var info = Info(time);
            var meteo = new MeteoBlock("meteo", info);
            meteo.IrradianceGlobalOut.NewValue = 100;   // W/m², first half hour
            meteo.IrradiationGlobalOut.NewValue = 100 * 1800.0;
            time.TimePlusOneTimeStep();
            meteo.IrradianceGlobalOut.NewValue = 300;
            meteo.IrradiationGlobalOut.NewValue = 300 * 1800.0;
            time.TimePlusOneTimeStep();

            // Irradiance is averaged over the interval: (100*1800 + 300*1800)/3600 = 200.
            // Irradiation is summed: 180000 + 540000 = 720000.
            Assert.Equal("200", meteo.IrradianceGlobalOut.Log());
            Assert.Equal((400 * 1800.0).ToString(CultureInfo.InvariantCulture), meteo.IrradiationGlobalOut.Log());
        }

        [Fact]
        public void InterpolationsBetweenAndBeyondThePoints()
        {
            // Between points the value is linear: x=5 lies halfway from (0,1) to (10,3), giving 2,
            // and x=15 lies halfway from (10,3) to (20,2), giving 2.5. Outside the range the value
            // is held at the nearest end.
            var line = new LinearInterpolation(new double[] { 0, 10, 20 }, new double[] { 1, 3, 2 });
            Assert.Equal(2.0, line.GetY(5), 10);
            Assert.Equal(2.5, line.GetY(15), 10);
            Assert.Equal(1.0, line.GetY(-5));
            Assert.Equal(2.0, line.GetY(99));

            // steps of 2 from 0 s, 5 from 3600 s, 1 from 7200 s on
            var steps = new PiecewiseConstantFunction("", 3);
            steps.SetAbscissa(new[] { 0, 3600, 7200 });
            steps.SetOrdinate(new double[] { 2, 5, 1 });
            // From 1800 s to 9000 s there are 1800 s at 2, 3600 s at 5 and 1800 s at 1, which
            // gives 3600 + 18000 + 1800 = 23400.
            Assert.Equal(1800 * 2 + 3600 * 5 + 1800 * 1, steps.GetIntegral(1800, 9000), 6);
            Assert.Equal(0, steps.IdxLow);
        }

        [Fact]
        public void AndOperationIsTrueOnlyWhenBothInputsAre()
        {
            // Minimum and maximum step are both 3600 s, so a single one-hour step is taken.
            var info = Info(new TimeController(0, 3600, 3600, 3600, 3600, 0));
            var logic = new LogicOperation("logic", info);
            logic.OperationType.Value = "AND";
            // OperationType is set before Initialise.
            logic.Initialise();
            // Each input is connected before a value is written to it.
            logic.In1.MakeConnection();
            logic.In2.MakeConnection();
            logic.In1.NewValue = 1;
            logic.In2.NewValue = 0;

            double? step = null, next = null;
            Assert.Equal(SimulationStatus.Success, logic.SimulateTimeStep(ref step, ref next));
            // Inputs 1 and 0 under AND give 0.
            Assert.Equal(0, logic.Out.NewValue);
        }

        [Fact]
        public void LinearVectorHoldsTheLastValueFromTheLastPointOn()
        {
            var vektor = new Vektor(new double[] { 0, 10 }, new double[] { 1, 3 }, 1, 1);
            Assert.Equal(3.0, vektor.CalculateY_lin(10));
            // Past the last point at x=10, the result stays at its y value of 3.
            Assert.Equal(3.0, vektor.CalculateY_lin(15));
        }

        [Fact]
        public void HourlyArrayIsSpreadOverTheMinutesOfEachHour()
        {
            // Two hours in 60 s steps.
            var time = new TimeController(0, 7200, 3600, 60, 60, 0);
            var info = Info(time);
            var array = new BravoMex.Simulation.Core.Core.AdaptiveParameterArray("array", info);
            // One value per hour: 60 for the first hour and 120 for the second.
            array.ArrayParameters.Value = new double[] { 60, 120 };
            array.Initialise();

            var minutes = new List<double>();
            double? step = null, next = null;
            // 61 steps cover the 60 minutes of the first hour plus the first minute of the second
            // hour.
            for (int i = 0; i < 61; i++)
            {
                array.SimulateTimeStep(ref step, ref next);
                minutes.Add(array.OutValue.NewValue);
                time.TimePlusOneTimeStep();
            }
            // 60 per hour is 1 a minute in the first hour, 120 is 2 a minute in the second.
            Assert.All(minutes.Take(60), value => Assert.Equal(1, value));
            Assert.Equal(2, minutes[60]);
        }

        [Fact]
        public void MeteoSeriesStartOverInTheSecondYear()
        {
            // The run starts at 365 * 86400 = 31536000 s, the first second of the second year.
            var info = Info(new TimeController(31536000, 31536000 + 3600, 3600, 3600, 3600, 0));
            var meteo = new MeteoBlock("meteo", info);
            // Hour h gives 5 + h % 24, so hour 0 of the series is 5.
            meteo.Temperature.Value = Enumerable.Range(0, 8760).Select(hour => 5.0 + hour % 24).ToArray();
            meteo.Irradiance.Value = new double[8760];
            meteo.Latitude.Value = 48.1;
            meteo.Longitude.Value = 11.6;
            meteo.Timezone.Value = 1;
            meteo.Initialise();

            double? step = null, next = null;
            Assert.Equal(SimulationStatus.Success, meteo.SimulateTimeStep(ref step, ref next));
            // At the start of the second year the block reads hour 0 again, 5.0, rather than
            // running past the end of the series.
            Assert.Equal(5.0, meteo.TemperatureOut.NewValue);
        }

        [Fact]
        public void DemandStepCrossingTwoChangesIsCutToEndAtTheSecond()
        {
            // from 1800 s a step of 3600 s crosses the changes at 3600 s and 4000 s
            var time = new TimeController(1800, 9000, 7200, 60, 3600, 0);
            var info = Info(time);
            var demand = new Demand("demand", info);
            demand.ZeitReihe.Value = new double[] { 0, 3600, 4000, 7200 };
            demand.demand.Value = new double[] { 2, 5, 1, 1 };
            demand.Initialise();

            double? step = null, next = null;
            // The step from 1800 to 5400 s crosses the changes at 3600 and 4000 s. The block asks
            // for a shorter step and writes the length it wants into step.
            Assert.Equal(SimulationStatus.RequestTimeStepReduction, demand.SimulateTimeStep(ref step, ref next));
            time.ReduceStepSize(step.Value);
            Assert.Equal(SimulationStatus.Success, demand.SimulateTimeStep(ref step, ref next));
            // The reduced step ends at the second change: 4000 - 1800 = 2200 s.
            Assert.Equal(2200, time.StepSize);
            // The output is the time average over the step: (1800*2 + 400*5)/2200 = 5600/2200 ≈
            // 2.545.
            Assert.Equal((1800 * 2 + 400 * 5) / 2200.0, demand.demandOut.NewValue, 10);
        }

        [Fact]
        public void MorningSunIsShadedByTheHorizonInTheSoutheast()
        {
            var info = Info(new TimeController(0, 3600, 3600, 3600, 3600, 0));
            var shading = new HorizontVerschattungQuaschning("horizon", info);
            // points every 90° from south towards west; a hill of 0.5 rad from 270° (east) to south
            shading.HorizontWinkel.Value = new[] { 0, Math.PI / 2, Math.PI, 3 * Math.PI / 2 };
            // Only the point at 3π/2 has a height; the others are 0.
            shading.HoehenWinkel.Value = new[] { 0, 0, 0, 0.5 };
            shading.Initialise();
            foreach (Port port in new Port[] { shading.azimutSonneIn, shading.hoehenWinkelSonneIn, shading.einstrahlungAnisotropIn, shading.einstrahlungIsotropIn })
                port.MakeConnection();
            // A sun at azimuth -0.3 rad and altitude 0.2 rad lies on the east side of south.
            shading.azimutSonneIn.NewValue = -0.3;
            shading.hoehenWinkelSonneIn.NewValue = 0.2;
            shading.einstrahlungAnisotropIn.NewValue = 500;
            shading.einstrahlungIsotropIn.NewValue = 100;

            double? step = null, next = null;
            Assert.Equal(SimulationStatus.Success, shading.SimulateTimeStep(ref step, ref next));
            // The direct (anisotropic) irradiance of 500 must drop to 0, which means the horizon
            // shades the sun at that position.
            Assert.Equal(0, shading.einstrahlungAnisotropOut.NewValue);
        }

        [Fact]
        public void OhmicGainIsNettedAgainstTheCurtailmentLoss()
        {
            var info = Info(new TimeController(0, 3600, 3600, 3600, 3600, 0));
            var zone = new BilanzzonePVFeld(new AusgangGleichEingang("pv", info), "feld");
            zone.TotalArea.NewValue = new Dictionary<string, double> { { "a", 20 } };
            zone.STCPower.NewValue = new Dictionary<string, double> { { "a", 4000 } };
            // 100 W lost by tracking-range curtailment, 10 W less cable loss for it; the inverter sees 90 W.
            zone.EabregelungUVerlust.NewValue = 100;
            // Loss and gain are entered as power for a one-hour step.
            zone.EohmischGewinn.NewValue = 10;
            zone.EmismatchVerlust.NewValue = 90;
            zone.Bilanzieren();

            // The curtailment loss is booked net of the ohmic gain, 100 - 10 = 90 W, over 3600 s
            // as a negative energy of -324000 J. The mismatch entry is expected to be 0.
            Assert.Equal(-90 * 3600.0, zone.PVAbregelungTrackingbereichVerlust.Value, 6);
            Assert.Equal(0, zone.PVMismatchVerschaltungVerlust.Value, 6);
        }

        [Fact]
        public void MockerReplaysTheEleventhSeriesAndLeavesEmptyOnesOut()
        {
            var info = Info(new TimeController(0, 3600, 3600, 3600, 3600, 0));
            var mocker = new Mocker("mocker", info);
            // The first ten series get one value each, and the eleventh gets two; series that are
            // not set stay empty.
            foreach (var series in new[] { mocker.Double01Array, mocker.Double02Array, mocker.Double03Array, mocker.Double04Array, mocker.Double05Array,
                                           mocker.Double06Array, mocker.Double07Array, mocker.Double08Array, mocker.Double09Array, mocker.Double10Array })
                series.Value = new[] { 1.0 };
            mocker.Double11Array.Value = new[] { 4.0, 5.0 };
            mocker.Initialise();

            double? step = null, next = null;
            Assert.Equal(SimulationStatus.Success, mocker.SimulateTimeStep(ref step, ref next));
            // At time 0 the eleventh series replays its first value, 4.0, and the step still
            // succeeds with the remaining series empty.
            Assert.Equal(4.0, mocker.Double11Out.NewValue);
        }

        [Fact]
        public void MorningSunFindsItsHorizonPoint()
        {
            var info = Info(new TimeController(0, 3600, 3600, 3600, 3600, 0));
            // The same horizon, sun position and irradiance as the HorizontVerschattungQuaschning
            // test, run through the HorizontVerschattung block, with the same shaded result
            // expected.
            var shading = new HorizontVerschattung("horizon", info);
            shading.HorizontWinkel.Value = new[] { 0, Math.PI / 2, Math.PI, 3 * Math.PI / 2 };
            shading.HoehenWinkel.Value = new[] { 0, 0, 0, 0.5 };
            shading.Initialise();
            foreach (Port port in new Port[] { shading.azimutSonneIn, shading.hoehenWinkelSonneIn, shading.einstrahlungAnisotropIn, shading.einstrahlungIsotropIn })
                port.MakeConnection();
            shading.azimutSonneIn.NewValue = -0.3;
            shading.hoehenWinkelSonneIn.NewValue = 0.2;
            shading.einstrahlungAnisotropIn.NewValue = 500;
            shading.einstrahlungIsotropIn.NewValue = 100;

            double? step = null, next = null;
            Assert.Equal(SimulationStatus.Success, shading.SimulateTimeStep(ref step, ref next));
            Assert.Equal(0, shading.einstrahlungAnisotropOut.NewValue);
        }
    }
}
