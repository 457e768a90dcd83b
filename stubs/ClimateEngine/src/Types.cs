// Stand-in for the data containers of the climate calculation engine (mnd_class1 and its nested
// tables, IndexedValue, the My project info of the output writers).
using System.Reflection;

namespace ClimateModel
{
    public class mnd_class1
    {
        /// <summary>A table of values: rows = parameters, columns = time steps.</summary>
        public class impdata4
        {
            public float[,] fd;

            public void Initialize()
            {
                fd = new float[0, 0];
            }
        }

        /// <summary>The parameter columns of the user-defined output format (ParamX of the globals).</summary>
        public class ParameterSet
        {
            public int[] fd = new int[45];
        }

        /// <summary>Hourly values of one output: fd[parameter, hour of year].</summary>
        public class HourlyData
        {
            public float[,] fd;
        }

        /// <summary>Minute values of one output: fd[parameter, minute of day].</summary>
        public class MinuteData
        {
            public float[,] fd;
        }
    }

    public class IndexedValue<T, I>
    {
        public IndexedValue(T value, I index)
        {
            this.value = value;
            this.index = index;
        }

        public T value;
        public I index;
    }
}

namespace mnd_70
{
    public class mnd_class1 : ClimateModel.mnd_class1
    {
    }

    public class globaldefinitions : ClimateModel.globaldefinitions
    {
    }
}

namespace mn7_output.My
{
    /// <summary>Version info of the running program, as the VB "My" namespace gives it.</summary>
    public static class MyProject
    {
        public static class Application
        {
            public static class Info
            {
                public static System.Version Version => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            }
        }
    }
}
