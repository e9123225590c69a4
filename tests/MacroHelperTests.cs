/*
 * The rules that the replay rests on: which window a step's TARGET gives, and which key code a
 * step's KEY gives.
 */
using AT_RO_Helper.Macro;
using System.Collections.Generic;
using Xunit;

namespace AT_RO_Helper.Tests
{
    public class MacroHelperTests
    {
        [Fact]
        public void GetPidFromTarget_GivesGameClientOrSkip()
        {
            List<MacroObject.Target> targets = new List<MacroObject.Target> { new MacroObject.Target { NAME = "second", PID = 2000 } };

            Assert.Equal(0, MacroHelper.GetPidFromTarget(targets, null));
            Assert.Equal(2000, MacroHelper.GetPidFromTarget(targets, "second"));
            Assert.Null(MacroHelper.GetPidFromTarget(targets, "third"));
        }

        [Fact]
        public void CharToVkCode_GivesLetterDigitAndNamedKeyCodes()
        {
            Assert.Equal(0x41, MacroHelper.CharToVkCode("a"));
            Assert.Equal(0x31, MacroHelper.CharToVkCode("1"));
            Assert.Equal(0x78, MacroHelper.CharToVkCode("f9"));
            Assert.Equal(0x20, MacroHelper.CharToVkCode("Space"));
            Assert.Equal(0, MacroHelper.CharToVkCode("12"));
            Assert.Equal(0, MacroHelper.CharToVkCode("Nope"));
        }
    }
}
