/*
 * Checks the syntax of a control expression that has already been split into tokens, using
 * recursive descent over the token list. Each token the parser consumes is marked with its role,
 * and open grouping brackets are tracked on a stack. The first ParserException raised is turned
 * into a stored error code and error token rather than rethrown. Tokens are resolved to
 * identifiers through Parser.CreateIdentifierFromToken, and each identifier's parameter count
 * decides how many argument tokens must follow it.
 */
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Compiling
{
    /// <summary>
    /// Exception class for the control expression parser.
    /// </summary>
    public class ParserException : System.ApplicationException
    {
        public enum eCode
        {
            BadStrings,
            UnexpectedEndOfControlExpression,
            UnbalancedParenthesis,
            UnrecognisedIdentifier,
            LeftParExpected,
            RightParExpected,
            MissingOrBadIntegerConstant,
            CommaExpected,
            MismatchBetweenOperatorsAndIdentifiers,
            NewLineInControlExpression,
        }
        protected eCode mCode;
        public eCode Code
        {
            get { return mCode; }
        }

        /// <summary>
        /// The message carries the code's name, and Code lets callers branch on the code itself.
        /// </summary>
        public ParserException(eCode code) : base("Parser exception, code " + code.ToString())
        {
            mCode = code;
        }
    }

    /// <summary>
    /// Sorting with this puts longer strings first and orders strings of equal length with
    /// string.CompareTo, so "ABC" comes before "AB", and "AB" before "AC".
    /// </summary>
    internal class SortByLengthFirstThenLexical : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            string xstr = x as string;
            string ystr = y as string;

            if (xstr == null || ystr == null)
            {
                // A null or non-string item stops the sort with BadStrings.
                throw new ParserException(ParserException.eCode.BadStrings);
            }
            if (xstr.Length > ystr.Length)
            {
                return -1;
            }
            if (ystr.Length > xstr.Length)
            {
                return 1;
            }
            return xstr.CompareTo(ystr);
        }
    }

    [System.Diagnostics.DebuggerDisplay("{Part}", Name ="{TokenString}")]
    public class ControlExpressionToken
    {
        public string TokenString
        {
            get;
            private set;
        }

        public int Start
        {
            get;
            private set;
        }

        /// <summary>
        /// Exclusive end position: a token "_001" that starts at 5 ends at 9.
        /// </summary>
        public int End
        {
            get
            {
                return Start + TokenString.Length;
            }
        }

        /// <summary>
        /// Looked up again on every access; the parser treats a null result as a token that is
        /// neither an identifier nor an operator.
        /// </summary>
        public Identifier Identifier
        {
            get
            {
                return Parser.CreateIdentifierFromToken( TokenString );
            }
        }

        public enum ePart
        {
            Unknown,
            DelimiterLeftBracket,
            DelimiterRightBracket,
            Operator,
            Identifier,
            ArgumentLeftBracket,
            Argument,
            ArgumentSeparator,
            ArgumentRightBracket,
        }

        /// <summary>
        /// Stays Unknown until the parser consumes the token, which is how CheckSyntax finds the
        /// error token.
        /// </summary>
        public ePart Part
        {
            get;
            set;
        }

        public ControlExpressionToken( string token, int pos )
        {
            TokenString = token;
            Start = pos;
        }
    }

    public class ControlExpressionParser
    {
        public List<ControlExpressionToken> TokenList
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds only grouping brackets, not argument brackets, so IsExpr can tell whether a ")"
        /// may close an enclosing group.
        /// </summary>
        public Stack<ControlExpressionToken> LeftParStack
        {
            get;
            private set;
        }

        public bool IsCorrectExpression
        {
            get;
            private set;
        }

        public ParserException.eCode eSyntaxError
        {
            get;
            private set;
        }

        public int TokenIndex
        {
            get;
            private set;
        }

        public ControlExpressionToken ErrorToken
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the next token and advances, or returns null at the end without advancing.
        /// </summary>
        private ControlExpressionToken PopNextToken()
        {
            if (TokenIndex >= TokenList.Count)
            {
                return null;
            }

            return TokenList[TokenIndex++];
        }

        private ControlExpressionToken PeekNextToken()
        {
            if (TokenIndex >= TokenList.Count)
            {
                return null;
            }

            return TokenList[TokenIndex];
        }

        /// <summary>
        /// The syntax is checked at once, so the result properties are ready when the constructor
        /// returns.
        /// </summary>
        public ControlExpressionParser( List<ControlExpressionToken> tokenList )
        {
            this.LeftParStack = new Stack<ControlExpressionToken>();
            this.TokenList = tokenList;
            CheckSyntax();
        }

        public void CheckSyntax()
        {
            // An empty list leaves IsCorrectExpression false and ErrorToken null, and sets no
            // error code.
            if ( this.TokenList.Count == 0 )
            {
                return;
            }

            // Only the index is reset; the token Parts and LeftParStack keep whatever an earlier
            // run left in them.
            TokenIndex = 0;

            try
            {
                if ( IsExpr() )
                {
                    IsCorrectExpression = true;
                    ErrorToken = null;
                    return;
                }
            }
            catch ( ParserException exc )
            {
                IsCorrectExpression = false;
                eSyntaxError = exc.Code;
                // Each token gets a Part as it is consumed, so on a first run the first token
                // still marked Unknown is where parsing stopped. If the error came from running
                // past the last token, no such token remains and this is null.
                ErrorToken = TokenList.Find( T => T.Part == ControlExpressionToken.ePart.Unknown );
            }
        }

        /// <summary>
        /// An expression is a term, optionally followed by "&amp;" or "|" and another expression.
        /// This method either returns true or throws; "A(1) &amp; !B(2)" parses as a term, an
        /// operator, and then a term that starts with "!".
        /// </summary>
        public bool IsExpr()
        {
            if ( IsTerm() )
            {
                ControlExpressionToken T = PeekNextToken();
                if ( T == null )
                {
                    return true;
                }

                // A non-operator identifier right after a term means two terms with no operator
                // between them.
                if ( T.Identifier != null )
                {
                    if ( T.Identifier.IsAND || T.Identifier.IsOR )
                    {
                        T.Part = ControlExpressionToken.ePart.Operator;
                        TokenIndex++;
                        return IsExpr();
                    }
                    else
                    {
                        throw new ParserException( ParserException.eCode.MismatchBetweenOperatorsAndIdentifiers );
                    }
                }
                else if ( T.TokenString == "(" )
                {
                    throw new ParserException( ParserException.eCode.UnbalancedParenthesis );
                }
                else if ( T.TokenString == ")" )
                {
                    // A ")" ends this expression only inside an open group; the enclosing IsTerm
                    // then consumes it.
                    if ( LeftParStack.Count > 0 )
                    {
                        return true;
                    }
                    else
                    {
                        throw new ParserException( ParserException.eCode.UnbalancedParenthesis );
                    }
                }
            }
            throw new ParserException( ParserException.eCode.UnrecognisedIdentifier );
        }

        /// <summary>
        /// A term is a bracketed expression, "!" followed by a term, or a non-operator identifier
        /// with its argument list.
        /// </summary>
        private bool IsTerm()
        {
            ControlExpressionToken T = PeekNextToken();
            if ( T == null )
            {
                throw new ParserException( ParserException.eCode.UnexpectedEndOfControlExpression );
            }

            else if ( T.TokenString == ")" )
            {
                // A ")" cannot start a term, as in "()" or "A(1) & )".
                throw new ParserException( ParserException.eCode.UnbalancedParenthesis );
            }

            else if ( T.TokenString == "(" )
            {
                T.Part = ControlExpressionToken.ePart.DelimiterLeftBracket;
                TokenIndex++;
                // Pushed so that the nested IsExpr accepts the matching ")"; it is popped once
                // that bracket is consumed.
                LeftParStack.Push( T );

                if ( IsExpr() )
                {
                    T = PeekNextToken();
                    if ( T == null )
                    {
                        throw new ParserException( ParserException.eCode.RightParExpected );
                    }
                    else if ( T.TokenString == ")" )
                    {
                        T.Part = ControlExpressionToken.ePart.DelimiterRightBracket;
                        TokenIndex++;
                        LeftParStack.Pop();
                        return true;
                    }
                    else
                    {
                        throw new ParserException( ParserException.eCode.RightParExpected );
                    }
                }
            }

            else if ( T.Identifier != null )
            {
                if ( !T.Identifier.IsOperator )
                {
                    T.Part = ControlExpressionToken.ePart.Identifier;
                    TokenIndex++;
                    if ( IsCond( T.Identifier ) )
                    {
                        return true;
                    }
                }
                else if ( T.Identifier.IsNOT )
                {
                    T.Part = ControlExpressionToken.ePart.Operator;
                    TokenIndex++;
                    // "!" binds to the single term that follows, so a repeated "!" is accepted.
                    return IsTerm();
                }

                throw new ParserException( ParserException.eCode.MismatchBetweenOperatorsAndIdentifiers );
            }

            throw new ParserException( ParserException.eCode.UnrecognisedIdentifier );
        }

        /// <summary>
        /// Every identifier needs brackets, even one with no parameters, which must be written with
        /// "()".
        /// </summary>
        private bool IsCond( Identifier I )
        {
            ControlExpressionToken T = PeekNextToken();
            if ( T == null )
            {
                throw new ParserException( ParserException.eCode.UnexpectedEndOfControlExpression );
            }

            if ( T.TokenString == "(" )
            {
                T.Part = ControlExpressionToken.ePart.ArgumentLeftBracket;
                TokenIndex++;

                if ( IsArg( I ) )
                {
                    T = PeekNextToken();
                    if ( T == null )
                    {
                        throw new ParserException( ParserException.eCode.UnexpectedEndOfControlExpression );
                    }
                    if ( T.TokenString == ")" )
                    {
                        T.Part = ControlExpressionToken.ePart.ArgumentRightBracket;
                        TokenIndex++;
                        return true;
                    }
                    else
                    {
                        throw new ParserException( ParserException.eCode.RightParExpected );
                    }
                }
            }

            throw new ParserException( ParserException.eCode.LeftParExpected );
        }

        /// <summary>
        /// Reads exactly NumberOfParameters argument tokens separated by commas, so for three
        /// parameters it consumes "a , b , c". The argument tokens are not checked here: any token
        /// in that slot is marked Argument.
        /// </summary>
        private bool IsArg( Identifier I )
        {
            for ( int i = 0; i < I.NumberOfParameters; i++ )
            {
                ControlExpressionToken T = PeekNextToken();
                if ( T == null )
                {
                    throw new ParserException( ParserException.eCode.UnexpectedEndOfControlExpression );
                }

                T.Part = ControlExpressionToken.ePart.Argument;
                TokenIndex++;

                if ( i < I.NumberOfParameters - 1 )
                {
                    T = PeekNextToken();
                    if ( T == null )
                    {
                        throw new ParserException( ParserException.eCode.UnexpectedEndOfControlExpression );
                    }
                    if ( T.TokenString != "," )
                    {
                        throw new ParserException( ParserException.eCode.CommaExpected );
                    }

                    T.Part = ControlExpressionToken.ePart.ArgumentSeparator;
                    TokenIndex++;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks an argument token as an integer. With the flag set and a leading letter, "BM" is
        /// tested before the single-letter prefixes P, B, S and M, so "BM12" and "B7" pass and "X5"
        /// fails; that order keeps "BM12" from being cut to "M12". The parsed value is discarded.
        /// </summary>
        private bool CheckArguments( string Token, bool IsFR7PBSMFloor )
        {
            int Val = 0;

            // With the flag set, an empty token makes Char.IsLetter throw
            // ArgumentOutOfRangeException.
            if ( IsFR7PBSMFloor && System.Char.IsLetter( Token, 0 ) )
            {
                if ( Token.StartsWith( "BM" ) )
                    return int.TryParse( Token.Substring( 2 ), out Val );
                else if ( Token.StartsWith( "P" ) || Token.StartsWith( "B" ) || Token.StartsWith( "S" ) || Token.StartsWith( "M" ) )
                    return int.TryParse( Token.Substring( 1 ), out Val );
            }
            else
            {
                return int.TryParse( Token, out Val );
            }

            return false;
        }
    }
}
