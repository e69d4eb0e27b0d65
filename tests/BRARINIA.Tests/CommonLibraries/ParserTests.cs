using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.DotNetResources;
using Xunit;

namespace BRARINIA.Tests
{
    public class ParserTests
    {
        [Fact]
        public void LogicExpressionCompilesToReversePolishTokens()
        {
            ResManager.SetLanguage("en-US");
            Parser.SwitchToEBL512G3Identifiers();
            string zone = Parser.EBL512G3Identifiers[0].UIString;
            string and = ResManager.CONTROLEXPRESSION_AND, not = ResManager.CONTROLEXPRESSION_NOT;
            var p = new Parser();

            var rpn = p.CheckSyntax(zone + "(1) " + and + " " + not + " " + zone + "(2)");
            Assert.Equal(4, rpn.Count);
            Assert.Equal("_001", rpn[0].IdentifierString);
            Assert.Equal("1", rpn[0].Parameters[0]);
            Assert.Equal("2", rpn[1].Parameters[0]);
            Assert.True(rpn[2].IsNOT);
            Assert.True(rpn[3].IsAND);
        }

        [Fact]
        public void AndPopsBothOperandsWhenTheTopOneIsFalse()
        {
            var and = new Identifier("&", "&", 0, new string[0], new eArgumentType[0]);
            var stack = new Stack<bool>(new[] { true, false });
            and.Evaluate(stack);
            Assert.Equal(new[] { false }, stack.ToArray());
        }

        [Fact]
        public void BadExpressionIsRejected()
        {
            Parser.SwitchToEBL512G3Identifiers();
            string zone = Parser.EBL512G3Identifiers[0].UIString;
            var p = new Parser();
            Assert.Throws<ApplicationException>(() => p.CheckSyntax(zone + "(1) " + ResManager.CONTROLEXPRESSION_AND));
            Assert.Throws<ApplicationException>(() => p.CheckSyntax(zone + "(1"));
        }
    }
}
