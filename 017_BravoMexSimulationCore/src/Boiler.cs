/*
 * Turns a per-step heat demand into delivered boiler energy, optionally capped by a maximum
 * heating power over the step length. From that it derives the fuel volume burned and tracks the
 * peak demanded and delivered power. Initialise must run before the first SimulateTimeStep,
 * because it sets the fuel conversion factor that every step uses. A step waits until a new demand
 * value has arrived. It then writes the same delivered energy to both energy outputs and the fuel
 * figure to the consumption output.
 */
using System;

namespace BravoMex.Simulation.Core
{
    public class Boiler : Component
    {
        public Port<double> InBoilerEnergyDemand;
        public Port<double> OutBoilerEnergyDelivery;
        public SumPort OutBoilerEnergy;
        public SumPort OutBoilerFuelConsumption;

        /// <summary>
        /// Initialise turns value 0 into a factor of 1/11 and every other value into 1/10.
        /// </summary>
        public Parameter<int> FuelType;

        public Parameter<bool> HasLimitedHeatingPower;
        public Parameter<double> MaximumHeatingPower;

        public StateVariable<double> MaxPowerDemand;
        public StateVariable<double> MaxPowerDelivery;

        public Boiler(string name, SimulationInfo info) : base(name, info)
        {
            InBoilerEnergyDemand = new Port<double>(this, nameof(InBoilerEnergyDemand), info, Contexts.Energy, PortClassification.Input);
            OutBoilerEnergyDelivery = new Port<double>(this, nameof(OutBoilerEnergyDelivery), info, Contexts.Energy, PortClassification.Output);
            OutBoilerEnergy = new SumPort(this, nameof(OutBoilerEnergy), info, Contexts.Energy, PortClassification.Output);
            OutBoilerFuelConsumption = new SumPort(this, nameof(OutBoilerFuelConsumption), info, Contexts.Unspecific, PortClassification.Output);

            FuelType = new Parameter<int>(this, nameof(FuelType), Contexts.NumberOf, 0);

            HasLimitedHeatingPower = new Parameter<bool>(this, nameof(HasLimitedHeatingPower), Contexts.YesNo);
            MaximumHeatingPower = new Parameter<double>(this, nameof(MaximumHeatingPower), Contexts.Power, 0.0);

            MaxPowerDemand = new StateVariable<double>(this, nameof(MaxPowerDemand), info, Contexts.Power);
            MaxPowerDelivery = new StateVariable<double>(this, nameof(MaxPowerDelivery), info, Contexts.Power);
        }

        #region calculations
        /// <summary>
        /// Litres per kWh, set once in Initialise from FuelType and read in each time step.
        /// </summary>
        private double fuelToEnergyConversionFactor;

        public override void Initialise()
        {
            base.Initialise();
            if(FuelType.Value == 0)
            {
                fuelToEnergyConversionFactor = 1.0 / 11.0; // natural gas: 11 kWh / liter
            }
            else
            {
                fuelToEnergyConversionFactor = 1.0 / 10.0; // light fuel oil: 10 kWh / liter
            }
        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            // Without a fresh demand the step returns Waiting and writes no outputs.
            if (!InBoilerEnergyDemand.NewValueAvailable) return SimulationStatus.Waiting;

            double energyDelivered;
            if (HasLimitedHeatingPower.Value)
            {
                // The cap is power times step length. With MaximumHeatingPower 10000 W and a 3600
                // s step, a 50,000,000 J demand yields 36,000,000 J. That is 36e6/3600/1000 = 10
                // kWh, which for fuel type 0 gives 10/11 ≈ 0.91 litres.
                energyDelivered = Math.Min(
                    InBoilerEnergyDemand.NewValue,
                    MaximumHeatingPower.Value * info.StepSize);
            }
            else
            {
                energyDelivered = InBoilerEnergyDemand.NewValue; 
            }

            OutBoilerEnergyDelivery.NewValue = energyDelivered;
            OutBoilerEnergy.NewValue = energyDelivered;

            // conversion from Joules to litres with a conversion factor:
            // (1/3600)J [Ws] to Wh -> /1000 Wh to kWh -> * conversion factor (litres per kWh of the fuel)
            double fuelConsumption = energyDelivered / 3600 / 1000 * fuelToEnergyConversionFactor;

            OutBoilerFuelConsumption.NewValue = fuelConsumption;

            var powerDemand = InBoilerEnergyDemand.NewValue / info.StepSize;
            // The peaks only rise: each step's average power replaces the stored maximum when it
            // is larger.
            if (powerDemand > MaxPowerDemand.Value) MaxPowerDemand.Value = powerDemand;
            var powerDelivery = energyDelivered / info.StepSize;
            if (powerDelivery > MaxPowerDelivery.Value) MaxPowerDelivery.Value = powerDelivery;

            return SimulationStatus.Success;
        }
        #endregion calculations
    }
}
