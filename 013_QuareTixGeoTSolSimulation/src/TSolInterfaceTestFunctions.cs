/*
 * Declares test-only bindings into tsolinterface.dll: two stdcall delegate types for
 * native-to-managed callbacks, plain entry points for strings, numbers and a global value, and two
 * console-printing methods whose signatures match those delegates. RunCallback takes an
 * InputOutputFunctionPointer and AddMessageStrings takes an AddStringsFunctonPointer, so
 * InputOutput and AddStrings fit them.
 */
using System;
using System.Runtime.InteropServices;

namespace QuareTix.GeoTSol.Simulation
{
    /// <summary>
    /// DLL-Wrapper only used fpr test functions
    /// </summary>
    public static class TSolInterfaceTestFunctions
    {
        #region delegates
        /// <summary>
        /// StdCall has to match the native caller; a delegate instance passed to native code must
        /// stay reachable for as long as that code may call it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int InputOutputFunctionPointer(int enumDate);

        /// <summary>
        /// The bool result is marshalled as one byte (I1), not the four-byte default.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public delegate bool AddStringsFunctonPointer([MarshalAs(UnmanagedType.LPWStr)] string value);
        #endregion

        #region TSol External Methods 
        /// <summary>
        /// The marshaller turns the returned BSTR into a managed string and frees the BSTR; the
        /// input goes over as UTF-16 (LPWStr).
        /// </summary>
        [DllImport("tsolinterface.dll", EntryPoint = "GetString", CallingConvention = CallingConvention.StdCall)]
        public static extern void GetString([MarshalAs(UnmanagedType.BStr)] out string result, [MarshalAs(UnmanagedType.LPWStr)] string c);

        [DllImport("tsolinterface.dll", EntryPoint = "GetNumber", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetNumber(int value);

        [DllImport("tsolinterface.dll", EntryPoint = "GetNumberAndTwoStrings", CallingConvention = CallingConvention.StdCall)]
        public static extern void GetNumberAndTwoStrings([MarshalAs(UnmanagedType.BStr)] out string result, int number, [MarshalAs(UnmanagedType.LPWStr)] string firstString,
                                                                     [MarshalAs(UnmanagedType.LPWStr)] string secondString);

        /// <summary>
        /// This class has no field for the value, so whatever GetGlobalValue returns comes from
        /// state on the native side.
        /// </summary>
        [DllImport("tsolinterface.dll", EntryPoint = "SetGlobalValue", CallingConvention = CallingConvention.StdCall)]
        public static extern void SetGlobalValue(int value);

        [DllImport("tsolinterface.dll", EntryPoint = "GetGlobalValue", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetGlobalValue();

        /// <summary>
        /// One-byte bool return, like the callback delegate.
        /// </summary>
        [DllImport("tsolinterface.dll", EntryPoint = "GetFalseValue", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetFalseValue();


        [DllImport("tsolinterface.dll", EntryPoint = "RunCallback", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int RunCallback(InputOutputFunctionPointer callbackProc, int input);

        [DllImport("tsolinterface.dll", EntryPoint = "AddMessageStrings", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int AddMessageStrings(AddStringsFunctonPointer callbackProc, int counter);

        /// <summary>
        /// Only a raw pointer comes back; nothing it points to is converted or freed by this
        /// declaration.
        /// </summary>
        [DllImport("tsolinterface.dll", EntryPoint = "AllocateAndReturnStringArray", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        public static extern int AllocateAndReturnStringArray(ref IntPtr array);
        #endregion

        #region Callbacks
        //Callback simulation
        public static int InputOutput(int input)
        {
            // Returns its input unchanged; for example, 5 is printed and 5 is returned.
            Console.WriteLine("InputOutputFunctionPointer: " + input.ToString());
            return input;
        }

        //Callback for remember unsorted textts
        public static bool AddStrings(string str)
        {
            Console.WriteLine("AddStringsFunctonPointer: " + str);
            // Always returns true, which reaches native code as the byte 1 through the I1 return
            // marshalling.
            return true;
        }
        #endregion

    }
}
