using System;

namespace DraneZa.Logger
{
    /// <summary>
    /// Assertion helpers. The static flags decide whether a failed check stops in the debugger,
    /// throws, or is only logged.
    /// </summary>
    public class InternalError
    {
        #region Reporting flags 

        private static bool _throwException;

        public static bool ThrowException { get => _throwException; set => _throwException = value; }

        private static bool _systemAssert;

        public static bool SystemAssert { get => _systemAssert; set => _systemAssert = value; }

        /// <summary>
        /// If this is true, the stress tested methods should act as this library was not pex instrumented at all.
        /// </summary>
        private static bool _pexMode;

        public static bool PexMode { get => _pexMode; set => _pexMode = value; }

        #endregion

        /// <summary>
        /// By default a failed assertion both triggers Debug.Assert and throws.
        /// </summary>
        static InternalError()
        {
            // set default for release version.
            ThrowException     = true;
            SystemAssert       = true;
            PexMode            = false;

            if (PexMode)
            {
                ThrowException     = false;
                SystemAssert       = false;
            }
        }

        #region Diag. Helpers

        /// <summary>
        /// Marker attributes only; nothing in this code reads them.
        /// </summary>
        [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
        public sealed class AssertionMethodAttribute : Attribute
        {
        }

        [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
        public sealed class AssertionConditionAttribute : Attribute
        {
            private AssertionConditionType _conditionType;

            public AssertionConditionAttribute(AssertionConditionType conditionType)
            {
                ConditionType = conditionType;
            }

            public AssertionConditionType ConditionType { get => _conditionType; private set => _conditionType = value; }
        }

        /// <summary>
        /// Specifies assertion type. If the assertion method argument satisfies the condition,
        /// then the execution continues.Otherwise, execution is assumed to be halted
        /// </summary>
        public enum AssertionConditionType
        {
            /// <summary>Occurs when the argument should be true. </summary>
            IS_TRUE,
            /// <summary> Occurs when the argument should be false</summary>
            IS_FALSE,
            /// <summary>Occurs when the argument should be null. </summary>
            IS_NULL,
            /// <summary> Occurs when the argument should be not null.</summary>
            IS_NOT_NULL
        }

        /// <summary>
        /// Asserts and throws an exception if cond() points to false
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="message"></param>
        /// <returns>true when an internal error occured</returns>
        [AssertionMethod]
        public static bool AssertArgument
        (
            [AssertionCondition(AssertionConditionType.IS_TRUE)] bool condition,
            string                                              message = null
        )
        {
            // Same behavior as Assert; the name marks argument checks at call sites.
            return Assert (condition, message);
        }

        [AssertionMethod]
        public static bool Assert
        (
            [AssertionCondition(AssertionConditionType.IS_TRUE)] bool condition,
            string                                              message = null
        )
        {
            message = message ?? "Internal Error";
            {
                if (!condition)
                {
                    if (SystemAssert)
                    {
                        // Debug.Assert only has an effect in builds with DEBUG defined.
                        System.Diagnostics.Debug.Assert(condition, message);
                    }

                    try
                    {
                        // Thrown and caught here so that the logged exception carries a stack
                        // trace.
                        throw new InternalErrorException(message);
                    }
                    catch (Exception e)
                    {
                        // With ThrowException set, the InternalErrorException leaves this method.
                        // Otherwise it is only logged at ELogFile level and execution continues.
                        if (ThrowException)
                        {
                            throw;
                        }

                        LogManager.GlobalLogger.LogException("InternalError()", e);
                    }
                }
            }

            // Returns true when the check failed, so callers can write "if (Assert(x != null))
            // return;".
            return (!condition);
        }

        #endregion
    }
}
