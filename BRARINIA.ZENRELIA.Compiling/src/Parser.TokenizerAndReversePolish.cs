/*
 * Turns a control-expression string into a postfix list of Identifier objects and checks it along
 * the way. The static table Identifiers drives everything, and it is chosen from two fixed arrays
 * by the two Switch methods. GetNextToken splits text by matching the table's display strings,
 * InfixToReversePolish runs an operator-stack conversion with argument checks followed by an
 * operand-count pass, and CheckSyntax wraps that conversion and turns ParserException codes into
 * ApplicationException messages. ToShortCodes and FromShortCodes translate between display strings
 * and short codes, and ComputeSSDSize derives a size count from the postfix list. The table must
 * be selected before any of these run, and its last three entries must be the AND, OR and NOT
 * operators in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.Compiling
{
	/// <summary>
	/// Mixes static members (the active table, the tokenizer, the lookups and short-code
	/// translation) with instance members for conversion and checking; the syntax check,
	/// error-token lookup, length check and size computation are virtual, so a derived parser can
	/// replace them.
	/// </summary>
	public class Parser
	{
		#region Identifiers access
		/// <summary>
		/// Read by every lookup, by the tokenizer and by the three operator properties. As an
		/// auto-property of reference type it starts out null, so one of the Switch methods or the
		/// setter must run before any parsing. Because it is static, assigning it changes the
		/// results for every Parser instance at once.
		/// </summary>
		public static Identifier[] Identifiers { get; set; }

		/// <summary>
		/// Assigns the EBL512G3Identifiers array itself, not a copy, so any change later made to
		/// that array's elements is seen through Identifiers.
		/// </summary>
		public static void SwitchToEBL512G3Identifiers()
		{
			Identifiers = EBL512G3Identifiers;
		}

		/// <summary>
		/// After this call, a display string that exists only in the other table no longer matches
		/// anything, and InfixToReversePolish rejects it with UnrecognisedIdentifier.
		/// </summary>
		public static void SwitchToEBLOneIdentifiers()
		{
			Identifiers = EBLOneIdentifiers;
		}

		/// <summary>
		/// Used only by FromShortCodes in the code shown. With N entries the AND entry must sit at
		/// index N-3, so adding an entry after the operators, or reordering them, makes
		/// FromShortCodes expand the wrong operator.
		/// </summary>
		private static Identifier OperatorAnd
		{
			get
			{
				// The logic AND always is before last two identifiers
				return Identifiers[Identifiers.Length - 3];
			}
		}

		/// <summary>
		/// FromShortCodes reads this entry's short code and display string to turn the OR character
		/// back into text.
		/// </summary>
		private static Identifier OperatorOr
		{
			get
			{
				// The logic OR always is before the last identifier
				return Identifiers[Identifiers.Length - 2];
			}
		}

		/// <summary>
		/// With the shown tables this entry's short code is "!", which is the same literal the
		/// operand-count pass in InfixToReversePolish tests for.
		/// </summary>
		private static Identifier OperatorNot
		{
			get
			{
				// The logic NOT always is the last identifier
				return Identifiers[Identifiers.Length - 1];
			}
		}

		/// <summary>
		/// Looks up by short code (IdentifierString), not by display string. It returns the table
		/// entry itself, not a clone, so a caller that modifies the result modifies the shared
		/// table. The first match wins, and the result is null when no entry carries that code.
		/// </summary>
		public static Identifier FindIdentifier(string ShortCode)
		{
			foreach (Identifier  id in Identifiers)
			{
				if (id.IdentifierString == ShortCode)
				{
					return id;
				}
			}

			return null;
		}
		#endregion

		#region Tokenizer
		/// <summary>
		/// Reads one token starting at CurrentPos and leaves CurrentPos just past it, so repeated
		/// calls walk the string; it returns null once only whitespace remains. The order of tests
		/// is single-character punctuation first, then the longest table display string that starts
		/// exactly here, then a plain run of characters. Example: on "X(12, 3)" where "X" is a
		/// display string, successive calls return "X", "(", "12", ",", "3", ")" and then null.
		/// </summary>
		protected static string GetNextToken(string s, ref int CurrentPos)
		{
			string ReturnValue = string.Empty;

			// Leading whitespace is consumed here, so the position that
			// CreateControlExpressionTokenList reports for a token is where the token's own text
			// starts, not where the gap before it began.
			while(CurrentPos<s.Length && char.IsWhiteSpace(s[CurrentPos]))
				CurrentPos++;


			if (CurrentPos < s.Length)
			{
				// Parentheses and commas always come back as single-character tokens, even if some
				// display string begins with one of them, because they are tested before the table
				// is searched.
				if (s[CurrentPos] == '(')
				{
					CurrentPos++;
					return "(";
				}
				else if (s[CurrentPos] == ')')
				{
					CurrentPos++;
					return ")";
				}
				else if (s[CurrentPos] == ',')
				{
					CurrentPos++;
					return ",";
				}


				#region Identifier matching
				// Find if any identifier match at this position. The longest match has priority
				Identifier MaxLength = null;
				
				// Ties go to the earlier table entry, because a later match replaces the current
				// one only when it is strictly longer. Example: if both "Fire" and "Fire zone"
				// start at this position, "Fire zone" wins wherever the two sit in the table. A
				// match needs no following space, so "Fire zone3" yields "Fire zone" now and "3"
				// on the next call.
				foreach(Identifier  id in Identifiers)
				{
					// IndexOf searches forward from CurrentPos. Comparing its result with
					// CurrentPos keeps only a match that begins exactly here; an occurrence
					// further along returns a larger index and is ignored.
					if (s.IndexOf(id.UIString, CurrentPos) == CurrentPos)
					{
						if (MaxLength == null)
							MaxLength = id;
						else
							if (id.UIString.Length > MaxLength.UIString.Length)
								MaxLength = id;
					}
				}

				if (MaxLength != null)
				{
					// Advances past the matched text, so the next call starts right after the
					// display string, which in a well-formed expression is its "(".
					CurrentPos += MaxLength.UIString.Length;
					return MaxLength.UIString;
				}
				#endregion
			}

			// Regular case: The token is delimited by a space.
			ReturnValue = string.Empty;
			// The plain run stops at whitespace, ',' or ')', but not at '(', so a numeric argument
			// ends cleanly before the comma or closing parenthesis that follows it. Text that
			// matches no display string, such as "abc(1)", comes back as "abc(1" followed by ")".
			while (CurrentPos < s.Length && (!char.IsWhiteSpace(s[CurrentPos]) && s[CurrentPos] != ',' && s[CurrentPos] != ')'))
			{
				ReturnValue += s[CurrentPos];
				CurrentPos++;
			}

			// An empty run can only happen at the end of the string, since any other character
			// either starts the run or was handled above. The callers' loops use the returned null
			// as their end marker.
			if (ReturnValue.Length > 0)
				return ReturnValue;
			else
				return null;
		}

		/// <summary>
		/// Collects every token of s as a string, in order, stopping at the first null from
		/// GetNextToken. An empty or all-whitespace string gives an empty list.
		/// InfixToReversePolish reads this list by index.
		/// </summary>
		public ArrayList CreateTokenList(string s)
		{
			int CurrentPos = 0;
			string Token = null;
			ArrayList al = new ArrayList();

			al.Clear();
			do
			{
				Token = GetNextToken(s, ref CurrentPos);
				if (Token != null)
					al.Add(Token);

			} while (Token != null);

			return al;
		}
		
		/// <summary>
		/// Does the same walk as CreateTokenList but wraps each token with the index where it
		/// starts; CheckSyntaxInternal hands these positioned tokens to the checker.
		/// </summary>
		public List<ControlExpressionToken> CreateControlExpressionTokenList(string s)
		{
			int CurrentPos = 0;
			string Token = null;
			List<ControlExpressionToken> al = new List<ControlExpressionToken>();

			al.Clear();
			do
			{
				Token = GetNextToken(s, ref CurrentPos);
				// GetNextToken has already moved past the token, and every token is copied from
				// one contiguous span, so subtracting its length gives its start. Example: in "
				// (1)" the first call returns "(" with CurrentPos 3, which gives a start of 2.
				if (Token != null)
					al.Add(new ControlExpressionToken(Token, CurrentPos - Token.Length));

			} while (Token != null);

			return al;
		}
		#endregion

		#region Parser
		#region Utility methods
		/// <summary>
		/// Compares against the ResManager operator strings, not against the table's operator
		/// entries; InfixToReversePolish decides operator status through Identifier.IsOperator
		/// instead.
		/// </summary>
		protected bool IsOperator(string Token)
		{
			return Token == ResManager.CONTROLEXPRESSION_AND || Token == ResManager.CONTROLEXPRESSION_OR || Token == ResManager.CONTROLEXPRESSION_NOT;
		}

		/// <summary>
		/// Returns 0 for anything that is not one of the three operator strings.
		/// InfixToReversePolish ranks operators by each Identifier's own OperatorPrecedence
		/// property, not by this method.
		/// </summary>
		protected int OperatorPrecedence(string Operator)
		{
			// From lowest to highest
			// 1. OR
			// 2. AND
			// 3. NOT

			if (Operator == ResManager.CONTROLEXPRESSION_OR)
				return 1;
			else if (Operator == ResManager.CONTROLEXPRESSION_AND)
				return 2;
			else if (Operator == ResManager.CONTROLEXPRESSION_NOT)
				return 3;
			return 0;
		}

		/// <summary>
		/// An index-checked read. Running out of tokens becomes UnexpectedEndOfControlExpression
		/// instead of the ArgumentOutOfRangeException that the ArrayList indexer would throw, so
		/// CheckSyntax can map it to a message. Callers pass i++, so each read also advances their
		/// cursor.
		/// </summary>
		protected string NextTokenFromList(ArrayList TokenList, int i)
		{
			if (i >= TokenList.Count)
				throw new ParserException(ParserException.eCode.UnexpectedEndOfControlExpression);

			return TokenList[i] as string;
		}

		/// <summary>
		/// Finds the first entry whose SSDConstant equals the value and returns a clone of it, or
		/// null if none matches. The three operator entries all carry 0 and AND comes first among
		/// them, so with the shown tables 0 yields a clone of AND. Some entries pair a short code
		/// with a different integer, such as "_043" with 46, so the short-code number cannot stand
		/// in for this value.
		/// </summary>
		public static Identifier CreateIdentifierFromSSDConstant(int SSDConstant)
		{
			foreach(Identifier id in Identifiers)
			{
				if (id.SSDConstant == SSDConstant)
					return id.Clone() as Identifier;
			}

			return null;
		}

		/// <summary>
		/// An exact, case-sensitive match on the display string, which is the same form
		/// GetNextToken returns for table matches. It returns a clone, an object distinct from the
		/// table entry, and InfixToReversePolish then writes parameters into that object.
		/// Punctuation, numbers and unknown text give null.
		/// </summary>
		public static Identifier CreateIdentifierFromToken(string Token)
		{
			foreach(Identifier id in Identifiers)
			{
				if (id.UIString == Token)
					return id.Clone() as Identifier;
			}

			return null;
		}

		/// <summary>
		/// Every lookup in InfixToReversePolish goes through this wrapper, including operator
		/// strings that come back off the stack.
		/// </summary>
		protected Identifier CreateIdentifier(string Token)
		{
			return CreateIdentifierFromToken(Token);
		}

		/// <summary>
		/// Validates one argument only by whether parsing throws; the parsed numbers are discarded.
		/// With IsFR7PBSMFloor true and a leading letter, a prefix is stripped first; otherwise the
		/// whole token must parse as an int. Failure surfaces as a FormatException, an
		/// OverflowException or a plain Exception, never as a ParserException.
		/// </summary>
		protected void CheckArguments(string Token, bool IsFR7PBSMFloor)
		{
			string c = string.Empty;
			// char.IsLetter(Token, 0) reads the first character, so an empty token throws here
			// before any prefix test.
			if (IsFR7PBSMFloor && char.IsLetter(Token, 0))
			{
				// "BM" must be tested before the single-letter prefixes. "BM12" also starts with
				// "B", and stripping only one character would leave "M12", which int.Parse
				// rejects.
				if (Token.StartsWith("BM"))
				{
					c = Token.Substring(2);
					int i1 = int.Parse(c);
				}
				else if(Token.StartsWith("P") || Token.StartsWith("B") || Token.StartsWith("S") || Token.StartsWith("M"))
				{
					// Example: "P7" leaves "7" and passes, while "P" alone leaves an empty string
					// and throws. A lower-case "p7" counts as a letter but matches no prefix, so
					// it reaches the throw below.
					c = Token.Substring(1);
					int i1 = int.Parse(c);
				}
				else
					throw new Exception();

			}
			else
				int.Parse(Token);
		}
		#endregion
		
		/// <summary>
		/// Converts infix text to postfix using an output list and a stack of raw operator strings,
		/// then checks the postfix for a sound balance of operands and operators. Operands are
		/// identifiers written as name(arg, ...) with integer arguments; operators are the table's
		/// AND, OR and NOT display strings. Example, if AND ranks above OR as in the
		/// OperatorPrecedence method: "A() | B() &amp; C()" gives A B C &amp; |, and "A() &amp; B()
		/// | C()" gives A B &amp; C |. Blank input returns an empty list without error.
		/// </summary>
		public virtual List<Identifier> InfixToReversePolish(string s)
		{
			ArrayList TokenList = CreateTokenList(s);
			List<Identifier> ReverseList = new List<Identifier>();
			// Holds strings, not Identifiers: "(" markers and operator display strings. Each
			// operator is turned back into an Identifier by CreateIdentifier when it is popped.
			Stack Opers = new Stack();

			int i = 0;
			while(i<TokenList.Count)
			{
				// i is also advanced inside the operand branch, which consumes the operand's whole
				// "(args)" group, so this loop never sees an operand's own parentheses.
				string Token = NextTokenFromList(TokenList, i++);

				// Only grouping parentheses reach this branch.
				if (Token == "(")
				{
					Opers.Push(Token);
				}
				else if (Token == ")")
				{
					// Moves operators to the output until the matching "(", which is dropped
					// rather than output. If the stack runs out first, the ")" had no opening
					// partner.
					do
					{
						if (Opers.Count < 1)
							throw new ParserException(ParserException.eCode.UnbalancedParenthesis);

						Token = Opers.Pop() as string;
						if (Token != "(")
							ReverseList.Add(CreateIdentifier(Token));
					} while (Token != "(");
				}
				else
				{
					// Anything that is not a parenthesis must be a display string from the table.
					// Numbers, stray commas and unknown names give UnrecognisedIdentifier here;
					// for example, "A() 5" fails on "5".
					Identifier TokenIdentifier = CreateIdentifier(Token);
					if (TokenIdentifier == null)
						throw new ParserException(ParserException.eCode.UnrecognisedIdentifier);

					if (TokenIdentifier.IsOperator)
					{
						// Rejects AND or OR with no operand before it, as in "& A()", and any
						// operator as the final token, as in "A() &", because i has already moved
						// past it. NOT may come first because it is prefix. Other misplacements,
						// such as "A() & | B()", pass this test and are caught by the count pass
						// below.
						if ((ReverseList.Count == 0 && (TokenIdentifier.IsAND || TokenIdentifier.IsOR)) || TokenList.Count == i)
							throw new ParserException(ParserException.eCode.MismatchBetweenOperatorsAndIdentifiers);

						// A "(" on top gives null from CreateIdentifier, and null stops the
						// popping loop, so operators never pop across an open parenthesis.
						Identifier OnTopIdentifier = null;
						if (Opers.Count > 0)
							OnTopIdentifier = CreateIdentifier(Opers.Peek() as string);

						// Pops only while the incoming operator ranks strictly lower than the top
						// one. Equal ranks stay stacked, so "A() & B() & C()" gives A B C & &
						// rather than A B & C &, and ComputeSSDSize counts these shapes
						// differently (5 against 4).
						while (Opers.Count > 0 && OnTopIdentifier != null && TokenIdentifier.OperatorPrecedence < OnTopIdentifier.OperatorPrecedence)
						{
							ReverseList.Add(OnTopIdentifier);
							Opers.Pop();
							if (Opers.Count > 0)
								OnTopIdentifier = CreateIdentifier(Opers.Peek() as string);
						}
						
						// Pushed as the raw string; it becomes a fresh clone through
						// CreateIdentifier when it is popped.
						Opers.Push(Token);
					}
					else
					{
						// In the operand branch the identifier must be followed by "(" even when
						// it takes no parameters, so a parameterless entry is written "Name()".
						Token = NextTokenFromList(TokenList, i++);
						if (Token != "(")
							throw new ParserException(ParserException.eCode.LeftParExpected);

						// Reads exactly NumberOfParameters arguments separated by commas. A
						// shorter list fails with CommaExpected at its ")", and a longer one fails
						// with RightParExpected at the extra ",". Example with two parameters:
						// "(", "3", ",", "4", ")" sets Parameters[0] to "3" and Parameters[1] to
						// "4".
						for (int e=0; e < TokenIdentifier.NumberOfParameters; e++)
						{
							Token = NextTokenFromList(TokenList, i++);
							try
							{
								// The raw text is stored before it is validated, so a bad argument
								// is already written into Parameters when the exception is raised.
								// int.Parse accepts a leading sign, so "-5" passes.
								TokenIdentifier.Parameters[e] = Token;
								// It is an exception if not an integer constant
								int j = int.Parse(Token); 
							}
							catch(Exception)
							{
								// All failures inside the try collapse to this one code:
								// non-numeric text, a punctuation token such as "," or ")" where
								// an argument should be, or a number beyond int range. Example:
								// "X()" for a one-parameter X reads ")" as the argument and fails
								// here.
								throw new ParserException(ParserException.eCode.MissingOrBadIntegerConstant);
							}
							
							if (e < TokenIdentifier.NumberOfParameters - 1)
							{
								Token = NextTokenFromList(TokenList, i++);
								if (Token != ",")
									throw new ParserException(ParserException.eCode.CommaExpected);
							}
						}

						// After the last argument the group must close. For a zero-parameter entry
						// this check runs straight after the "(".
						Token = NextTokenFromList(TokenList, i++);
						if (Token != ")")
							throw new ParserException(ParserException.eCode.RightParExpected);
					
						// Operands go straight to the output, while operators reach it only when
						// popped, and that difference is what produces postfix order.
						ReverseList.Add(TokenIdentifier);
					}
				}
			}

			// Drains the remaining operators at the end of input. A "(" left on the stack means an
			// opening parenthesis was never closed.
			while (Opers.Count > 0)
			{
				string Token = Opers.Pop() as string;
				if (Token == "(")
					throw new ParserException(ParserException.eCode.UnbalancedParenthesis);

				ReverseList.Add(CreateIdentifier(Token));
			}

			// Operand-count pass over the postfix: each operand is pushed, a binary operator turns
			// two entries into one, and NOT needs one entry without changing the count. A
			// well-formed expression ends with exactly one. Example: "A() B()" gives postfix A B,
			// ends at 2 and fails, while "A() & B()" gives A B &, goes 1, 2, 1 and passes.
			if (ReverseList.Count > 0)
			{
				System.Collections.Stack ControlPunchStack = new Stack();
				foreach (Identifier Item in ReverseList)
				{
					if (Item.IsOperator)
					{
						// Recognises NOT by the literal short code "!" rather than through
						// OperatorNot, so this branch matches only while the NOT entry keeps that
						// code.
						if (Item.IdentifierString == "!")
						{
							if (ControlPunchStack.Count == 0)
								throw new ParserException(ParserException.eCode.MismatchBetweenOperatorsAndIdentifiers);
						}
						else
						{
							// A binary operator needs at least two operands; popping one entry
							// stands for consuming two and pushing the result.
							if (ControlPunchStack.Count > 1)
								ControlPunchStack.Pop();
							else
								throw new ParserException(ParserException.eCode.MismatchBetweenOperatorsAndIdentifiers);
						}
					}
					else
						ControlPunchStack.Push(Item);
				}

				if (ControlPunchStack.Count != 1)
					throw new ParserException(ParserException.eCode.MismatchBetweenOperatorsAndIdentifiers);
			}


			// The items are clones from CreateIdentifier, with each operand carrying its parsed
			// parameter strings. The list is empty for blank input.
			return ReverseList;
		}

		/// <summary>
		/// Runs the positional checker on the text. A failure is rethrown as a ParserException
		/// carrying the checker's code, so CheckSyntax maps it to a message in the same way as its
		/// own errors.
		/// </summary>
		protected void CheckSyntaxInternal(string s)
		{
			CheckNewLine(s);

			List<ControlExpressionToken> TokenList = CreateControlExpressionTokenList(s);
			// Blank input skips the checker, and InfixToReversePolish then returns an empty list
			// for it as well, so CheckSyntax yields an empty list.
			if (TokenList.Count == 0)
			{

				return; // No expression to evaluate
			}

			// Receives the positioned tokens; only IsCorrectExpression and eSyntaxError are read
			// from it here.
			ControlExpressionParser Wizard = new ControlExpressionParser(TokenList);
			if (!Wizard.IsCorrectExpression)
				throw new ParserException(Wizard.eSyntaxError);
		}

		void CheckNewLine(string s)
		{
		}

		/// <summary>
		/// The base class returns null for any input. The method is virtual, so a derived parser
		/// may return a token instead.
		/// </summary>
		public virtual ControlExpressionToken GetErrorToken(string ControlExpressionString)
		{
			return null;
		}

		/// <summary>
		/// Runs the positional checker first and then InfixToReversePolish, and returns the postfix
		/// list. A ParserException becomes an ApplicationException with a localized message from
		/// Resources, while an exception of any other type passes through unchanged.
		/// </summary>
		public virtual List<Identifier> CheckSyntax(string s)
		{
			try
			{
				CheckSyntaxInternal(s);
				return InfixToReversePolish(s);
			}
			catch(ParserException pexc)
			{
				#region Switch for exception
				// BadStrings and UnrecognisedIdentifier share one message. A code that is not
				// listed leaves the switch without throwing, so execution continues after the
				// catch.
				switch(pexc.Code)
				{
					case ParserException.eCode.BadStrings:
					case ParserException.eCode.UnrecognisedIdentifier:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_UnrecognisedIdentifier);
					case ParserException.eCode.CommaExpected:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_MissingComma);
					case ParserException.eCode.LeftParExpected:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_MissingLeftParenthesis);
					case ParserException.eCode.MissingOrBadIntegerConstant:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_MissingOrBadArgument);
					case ParserException.eCode.RightParExpected:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_MissingRightParenthesis);
					case ParserException.eCode.UnbalancedParenthesis:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_UnbalancedParenthesis);
					case ParserException.eCode.UnexpectedEndOfControlExpression:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_UnexpectedEndOfControlExpression);
					case ParserException.eCode.MismatchBetweenOperatorsAndIdentifiers:
						throw new ApplicationException(Resources.CONTROLEXPRESSION_SYNTAX_MismatchBetweenOperatorsAndIdentifiers);
					case ParserException.eCode.NewLineInControlExpression:
						throw new ApplicationException(Resources.ValidateNewLineInControlExpression);
				}	
				#endregion
			}

			// Reached only when a ParserException carried a code that has no case above. Here null
			// means the check failed without a message, which differs from the empty list returned
			// for blank input.
			return null;
		}

		public virtual void CheckTooLong(string s)
		{
		}
		#endregion

		#region Text processing
		/// <summary>
		/// Rewrites display text into short-code form token by token. Each token that exactly
		/// equals a display string is replaced with that entry's IdentifierString; whitespace,
		/// punctuation, numbers and unknown text are copied unchanged. It is static and does no
		/// syntax check, so it also works on text that InfixToReversePolish would reject. Example:
		/// if "Fire zone" were the display string for short code "_001", then "Fire zone(3) X"
		/// becomes "_001(3) X".
		/// </summary>
		public static string ToShortCodes(string s)
		{
			string result = string.Empty;
			string Token = string.Empty;
			int CurrentPos = 0;

			while(CurrentPos < s.Length)
			{
				// Whitespace is copied here before GetNextToken can skip it, which keeps the
				// original spacing; without this loop the tokens would be joined with no gaps.
				while(CurrentPos < s.Length && char.IsWhiteSpace(s[CurrentPos]))
				{
					result += s[CurrentPos];
					CurrentPos++;
				}
				// When the string ends in whitespace, Token is null at the end. The lookup then
				// finds nothing and appending null adds no text, so the loop ends without extra
				// output.
				Token = GetNextToken(s, ref CurrentPos);

				Identifier id = CreateIdentifierFromToken(Token);
				if (id != null)
					result += id.IdentifierString;
				else
					result += Token;
			}

			return result;
		}

		/// <summary>
		/// Reverses ToShortCodes in two passes. The first pass replaces every non-operator short
		/// code with its display string by plain string replacement. A character scan then expands
		/// the operator codes, but only outside single-quoted spans.
		/// </summary>
		public static string FromShortCodes(string s)
		{
			foreach(Identifier id in Identifiers)
			{
				if (!id.IsOperator)
				{
					// Replace changes every occurrence, quoted or not, and works in table order.
					// Example: if "_001" had the display string "Fire zone", then "_001(3)"
					// becomes "Fire zone(3)".
					s = s.Replace(id.IdentifierString, id.UIString);
				}
			}

			


			StringBuilder sb = new StringBuilder();
			bool OutOfString = true;
			for(int i=0; i<s.Length; i++)
			{
				// A single quote flips between inside and outside a quoted span and is copied as
				// it is. Quotes do not nest, so each quote closes the span the previous one
				// opened.
				if (s[i] == '\'') // Toggle OutOfString variable
				{
					OutOfString = !OutOfString;
					sb.Append(s[i]);
				}
				else if (OutOfString)
				{
					// Only the first character of each operator's short code is compared, which is
					// the whole code when the code is one character long. These reads go through
					// OperatorAnd, OperatorOr and OperatorNot, so they depend on the operators
					// being the last three table entries.
					if (s[i] == OperatorAnd.IdentifierString[0])
						sb.Append(OperatorAnd.UIString);
					else if (s[i] == OperatorOr.IdentifierString[0])
						sb.Append(OperatorOr.UIString);
					else if (s[i] == OperatorNot.IdentifierString[0])
						sb.Append(OperatorNot.UIString);
					else
						sb.Append(s[i]);
				}
				else
					sb.Append(s[i]);
			}
			 
			return sb.ToString();
		}
		#endregion

		#region SSD size computation
		/// <summary>
		/// Derives a size from the postfix list: one unit per item, except that an operand directly
		/// followed by an operator counts as one unit for the pair, plus one extra unit for any
		/// non-empty list. Any exception during conversion gives 0, the same value as blank input.
		/// Example, if AND ranks above OR: "A() | B() &amp; C()" has postfix A B C &amp; |; A and B
		/// count 2, C with &amp; folded in makes 3, | makes 4, and the extra unit gives 5.
		/// </summary>
		public virtual int ComputeSSDSize(string ControlExpression)
		{
			List<Identifier> SSDSequence = null;
			try
			{
				SSDSequence = InfixToReversePolish(ControlExpression);
			}
			catch
			{
				return 0;
			}

			int Size = 0;

			for(int i=0; i< SSDSequence.Count; i++)
			{
				Identifier id = SSDSequence[i];
				Size += 1; // For this identifier

				if (!id.IsOperator)
				{
					// If this is not an operator and the next
					// IS an operator don't add size for it. The operator
					// is negated at this point
					if (i + 1 < SSDSequence.Count && SSDSequence[i + 1].IsOperator)
					{
						// Skipping the operator's index means the pair contributes only the single
						// unit already added. Example: "A() & B()" has postfix A B &, where A
						// counts 1, B with & folded in counts 2, and the final result is 3.
						i++;
					}
				}
			}
			
			// Example: "! A()" has postfix A !, which folds into one unit, so the result is 2; an
			// empty list gives 0 rather than 1.
			return (SSDSequence.Count == 0) ? 0 : Size + 1;
		}

		/// <summary>
		/// Does the same computation as the overload above but also reports whether conversion
		/// failed. This lets a caller tell the 0 for blank input (SyntaxError false) apart from the
		/// 0 for an error (SyntaxError true).
		/// </summary>
		public virtual int ComputeSSDSize(string ControlExpression, ref bool SyntaxError)
		{
			List<Identifier> SSDSequence = null;
			try
			{
				SSDSequence = InfixToReversePolish(ControlExpression);
			}
			catch
			{
				// Both paths assign the flag, so the caller's previous value is always
				// overwritten.
				SyntaxError = true;
				return 0;
			}

			SyntaxError = false;
			int Size = 0;

			for(int i=0; i< SSDSequence.Count; i++)
			{
				Identifier id = SSDSequence[i];
				Size += 1; // For this identifier

				if (!id.IsOperator)
				{
					// If this is not an operator and the next
					// IS an operator don't add size for it. The operator
					// is negated at this point
					if (i + 1 < SSDSequence.Count && SSDSequence[i + 1].IsOperator)
					{
						i++;
					}
				}
			}
			
			return (SSDSequence.Count == 0) ? 0 : Size + 1;
		}
		#endregion

		/// <summary>
		/// Selected by SwitchToEBL512G3Identifiers. Each entry is built from a display-string
		/// resource, a short code, an integer, label strings and argument types. Table order
		/// matters: the tokenizer's tie-break and the first-match lookups by display string, short
		/// code or SSDConstant all favour the earlier entry. The short-code number and the integer
		/// do not always agree, as with "_045" and 37. The three operator entries must stay last,
		/// in the order AND, OR, NOT.
		/// </summary>
		public static Identifier[] EBL512G3Identifiers = new  Identifier[] 
		{
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmZone,							"_001", 1, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmZoneAddress,						"_002", 2, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarm,							"_003", 3, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarm,						"_004", 4, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_PreWarningZone,							"_005", 5, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_PreWarningZoneAddress,					"_006", 6, new string[] {Resources.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralPreWarning,						"_007", 7, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutivePreWarning,					"_008", 8, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZone,						"_009", 9, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneAddress,				"_010", 10, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralHeavySmokeAlarm,					"_011", 11, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveHeavySmokeAlarm,				"_012", 12, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_TwoAddressDependentFireAlarm,				"_013", 13, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),

			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_TwoZoneDependentFireAlarm,				"_048", 48, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_MultipleDetectorAlarm,					"_043", 46, new string[] {}, new eArgumentType[] {} ),
			new OneDetectorAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_OneDetectorAlarm,							"_044", 47, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_InterlockingInputAreaActivated,			"_014", 14, new string[] {Resources.CONTROLEXPRESSION_LabelArea}, new eArgumentType[] {eArgumentType.Area}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_InterlockingInputAreaPointActivated,		"_015", 15, new string[] {Resources.CONTROLEXPRESSION_LabelArea, Resources.CONTROLEXPRESSION_LabelPoint}, new eArgumentType[] {eArgumentType.Area, eArgumentType.Point}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralInterlockingInputActivated,		"_016", 16, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ConsecutiveInterlockingInputActivated,	"_017", 17, new string[] {Resources.CONTROLEXPRESSION_LabelFromArea, Resources.CONTROLEXPRESSION_LabelFromPoint, Resources.CONTROLEXPRESSION_LabelToArea, Resources.CONTROLEXPRESSION_LabelToPoint, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Area, eArgumentType.Point, eArgumentType.Area, eArgumentType.Point, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_IndicationFireBrigadeTxActivated,			"_018", 18, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_IndicationFaultTxActivated,				"_019", 19, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FireBrigadeTxDisabled,					"_020", 20, new string[] {}, new eArgumentType[] {} ),

			new ZoneDisabledIdentifier		(Resources.CONTROLEXPRESSION_LONG_ZoneDisabled,								"_021", 21, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_ZoneAddressDisabled,						"_022", 22, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralZoneAddressDisabled,				"_023", 23, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralFault,								"_024", 24, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralMainsFault,						"_025", 25, new string[] {}, new eArgumentType[] {} ),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_ResetPulseZoneAddress,					"_026", 26, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_TimeChannelActivated,						"_027", 27, new string[] {Resources.CONTROLEXPRESSION_LabelTimeChannel}, new eArgumentType[] {eArgumentType.Timechannel}),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_AlertAnnunciationActivated,				"_028", 28, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_AlertAnnunciationAcknowledged,			"_029", 29, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_DoorOpen,									"_030", 30, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_KeyCabinetOpen,							"_031", 31, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralControlDisabled,					"_032", 32, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralAlarmDeviceDisabled,				"_033", 33, new string[] {}, new eArgumentType[] {} ),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireDoorClosing,							"_034", 34, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralServiceSignal,						"_035", 35, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FireBrigadeTx,							"_036", 36, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_DoorOpenControlUnit,						"_045", 37, new string[] {Resources.CONTROLEXPRESSION_LabelControlUnit}, new eArgumentType[] {eArgumentType.ControlUnit}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ControlDisabledControlUnit,				"_046", 38, new string[] {Resources.CONTROLEXPRESSION_LabelControlUnit}, new eArgumentType[] {eArgumentType.ControlUnit}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_AlarmDevicesDisabledControlUnit,			"_047", 39, new string[] {Resources.CONTROLEXPRESSION_LabelControlUnit}, new eArgumentType[] {eArgumentType.ControlUnit}),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_AAFZoneAlarm,								"_037", 40, new string[] {Resources.CONTROLEXPRESSION_LabelAAFZone},	new eArgumentType[] {eArgumentType.AAFZone}),

			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_AlarmLevelZone,							"_038", 41, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_AlarmLevelZoneAddress,					"_039", 42, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ExtinguishingSystemFault,					"_040", 43, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ExtinguishingSystemReleased,				"_041", 44, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ActivatedKeyCabinet,						"_042", 45, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralDisablment,						"_075", 49, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmReset,					"_076", 50, new string[] {}, new eArgumentType[] {} ),
			
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FaultControlUnit,							"_077", 51, new string[] {Resources.CONTROLEXPRESSION_LabelControlUnit}, new eArgumentType[] {eArgumentType.ControlUnit}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFaultControlUnit,				"_078", 52, new string[] {Resources.CONTROLEXPRESSION_LabelFromControlUnit, Resources.CONTROLEXPRESSION_LabelToControlUnit}, new eArgumentType[] {eArgumentType.ControlUnit, eArgumentType.ControlUnit}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ZoneFault,								"_079", 53, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ExternalFault,							"_080", 54, new string[] {Resources.CONTROLEXPRESSION_LabelExternalFault}, new eArgumentType[] {eArgumentType.ExternalFault}),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_TechnicalWarning,							"_090", 55, new string[] {Resources.CONTROLEXPRESSION_LabelTechnicalWarning}, new eArgumentType[] {eArgumentType.TechnicalWarning}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralTechnicalWarning,					"_091", 56, new string[] {}, new eArgumentType[] {} ),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_DelayedAlarmZoneAddress,					"_092", 57, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_DelayedAlarmZone,							"_093", 58, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralDelayedAlarm,						"_094", 59, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FirstZoneInAlarmControlUnit,				"_095", 60, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelControlUnit}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.ControlUnit}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FirstZoneInAlarmZoneGroup,				"_096", 61, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelZoneGroup}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.ZoneGroup}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_PreWarningZoneGroup,						"_097", 62, new string[] {Resources.CONTROLEXPRESSION_LabelZoneGroup, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive}, new eArgumentType[] {eArgumentType.ZoneGroup, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FireAlarmZoneGroup,						"_098", 63, new string[] {Resources.CONTROLEXPRESSION_LabelZoneGroup, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive}, new eArgumentType[] {eArgumentType.ZoneGroup, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneGroup,					"_099", 64, new string[] {Resources.CONTROLEXPRESSION_LabelZoneGroup, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive}, new eArgumentType[] {eArgumentType.ZoneGroup, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_KeyCabinetReleaseSignal,					"_100", 65, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_IndicationKeyCabinetFault,				"_101", 66, new string[] {}, new eArgumentType[] {} ),


			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmSmokeZone,						"_103", 67, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmSmokeZoneAddress,				"_104", 68, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmSmoke,					"_102", 69, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmSmoke,				"_105", 70, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmHeatZone,						"_107", 71, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmHeatZoneAddress,					"_108", 72, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmHeat,						"_106", 73, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmHeat,					"_109", 74, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmMCPZone,							"_111", 75, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmMCPZoneAddress,					"_112", 76, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmMCP,						"_110", 77, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmMCP,					"_113", 78, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmMultiZone,						"_115", 79, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmMultiZoneAddress,				"_116", 80, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmMulti,					"_114", 81, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmMulti,				"_117", 82, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmOtherZone,						"_119", 83, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmOtherZoneAddress,				"_120", 84, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmOther,					"_118", 85, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmOther,				"_121", 86, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
			#region Operators
			new Identifier					(Resources.CONTROLEXPRESSION_AND, "&", 0, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_OR, "|", 0, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_NOT, "!", 0, new string[] {}, new eArgumentType[] {} )
			#endregion
		};

		/// <summary>
		/// Selected by SwitchToEBLOneIdentifiers. It holds the same entries as EBL512G3Identifiers
		/// in the same order but leaves out six of them: the entries with short codes "_030",
		/// "_045", "_046", "_047", "_077" and "_078". It ends with the same three operators, so
		/// OperatorAnd, OperatorOr and OperatorNot work with either table.
		/// </summary>
		public static Identifier[] EBLOneIdentifiers = new  Identifier[] 
		{
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmZone,							"_001", 1, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmZoneAddress,						"_002", 2, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarm,							"_003", 3, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarm,						"_004", 4, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_PreWarningZone,							"_005", 5, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_PreWarningZoneAddress,					"_006", 6, new string[] {Resources.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralPreWarning,						"_007", 7, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier(Resources.CONTROLEXPRESSION_LONG_ConsecutivePreWarning,					"_008", 8, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZone,						"_009", 9, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneAddress,				"_010", 10, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralHeavySmokeAlarm,					"_011", 11, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier(Resources.CONTROLEXPRESSION_LONG_ConsecutiveHeavySmokeAlarm,				"_012", 12, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_TwoAddressDependentFireAlarm,				"_013", 13, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),

			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_TwoZoneDependentFireAlarm,				"_048", 48, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_MultipleDetectorAlarm,					"_043", 46, new string[] {}, new eArgumentType[] {} ),
			new OneDetectorAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_OneDetectorAlarm,						"_044", 47, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_InterlockingInputAreaActivated,			"_014", 14, new string[] {Resources.CONTROLEXPRESSION_LabelArea}, new eArgumentType[] {eArgumentType.Area}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_InterlockingInputAreaPointActivated,		"_015", 15, new string[] {Resources.CONTROLEXPRESSION_LabelArea, Resources.CONTROLEXPRESSION_LabelPoint}, new eArgumentType[] {eArgumentType.Area, eArgumentType.Point}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralInterlockingInputActivated,		"_016", 16, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ConsecutiveInterlockingInputActivated,	"_017", 17, new string[] {Resources.CONTROLEXPRESSION_LabelFromArea, Resources.CONTROLEXPRESSION_LabelFromPoint, Resources.CONTROLEXPRESSION_LabelToArea, Resources.CONTROLEXPRESSION_LabelToPoint, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																													new eArgumentType[] {eArgumentType.Area, eArgumentType.Point, eArgumentType.Area, eArgumentType.Point, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_IndicationFireBrigadeTxActivated,			"_018", 18, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_IndicationFaultTxActivated,				"_019", 19, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FireBrigadeTxDisabled,					"_020", 20, new string[] {}, new eArgumentType[] {} ),

			new ZoneDisabledIdentifier		(Resources.CONTROLEXPRESSION_LONG_ZoneDisabled,								"_021", 21, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_ZoneAddressDisabled,						"_022", 22, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralZoneAddressDisabled,				"_023", 23, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralFault,								"_024", 24, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralMainsFault,						"_025", 25, new string[] {}, new eArgumentType[] {} ),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_ResetPulseZoneAddress,					"_026", 26, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_TimeChannelActivated,						"_027", 27, new string[] {Resources.CONTROLEXPRESSION_LabelTimeChannel}, new eArgumentType[] {eArgumentType.Timechannel}),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_AlertAnnunciationActivated,				"_028", 28, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_AlertAnnunciationAcknowledged,			"_029", 29, new string[] {}, new eArgumentType[] {} ),


			new Identifier					(Resources.CONTROLEXPRESSION_LONG_KeyCabinetOpen,							"_031", 31, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralControlDisabled,					"_032", 32, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralAlarmDeviceDisabled,				"_033", 33, new string[] {}, new eArgumentType[] {} ),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireDoorClosing,							"_034", 34, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralServiceSignal,						"_035", 35, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FireBrigadeTx,							"_036", 36, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_AAFZoneAlarm,								"_037", 40, new string[] {Resources.CONTROLEXPRESSION_LabelAAFZone},	new eArgumentType[] {eArgumentType.AAFZone}),

			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_AlarmLevelZone,							"_038", 41, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_AlarmLevelZoneAddress,					"_039", 42, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ExtinguishingSystemFault,					"_040", 43, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ExtinguishingSystemReleased,				"_041", 44, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ActivatedKeyCabinet,						"_042", 45, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralDisablment,						"_075", 49, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmReset,					"_076", 50, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ZoneFault,								"_079", 53, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_ExternalFault,							"_080", 54, new string[] {Resources.CONTROLEXPRESSION_LabelExternalFault}, new eArgumentType[] {eArgumentType.ExternalFault}),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_TechnicalWarning,							"_090", 55, new string[] {Resources.CONTROLEXPRESSION_LabelTechnicalWarning}, new eArgumentType[] {eArgumentType.TechnicalWarning}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralTechnicalWarning,					"_091", 56, new string[] {}, new eArgumentType[] {} ),

			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_DelayedAlarmZoneAddress,					"_092", 57, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_DelayedAlarmZone,							"_093", 58, new string[] {Resources.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_GeneralDelayedAlarm,						"_094", 59, new string[] {}, new eArgumentType[] {} ),

			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FirstZoneInAlarmControlUnit,				"_095", 60, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelControlUnit}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.ControlUnit}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FirstZoneInAlarmZoneGroup,				"_096", 61, new string[] {Resources.CONTROLEXPRESSION_LabelZone, Resources.CONTROLEXPRESSION_LabelZoneGroup}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.ZoneGroup}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_PreWarningZoneGroup,						"_097", 62, new string[] {Resources.CONTROLEXPRESSION_LabelZoneGroup, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive}, new eArgumentType[] {eArgumentType.ZoneGroup, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_FireAlarmZoneGroup,						"_098", 63, new string[] {Resources.CONTROLEXPRESSION_LabelZoneGroup, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive}, new eArgumentType[] {eArgumentType.ZoneGroup, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneGroup,					"_099", 64, new string[] {Resources.CONTROLEXPRESSION_LabelZoneGroup, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive}, new eArgumentType[] {eArgumentType.ZoneGroup, eArgumentType.NumberOfConsecutive}),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_KeyCabinetReleaseSignal,					"_100", 65, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_LONG_IndicationKeyCabinetFault,				"_101", 66, new string[] {}, new eArgumentType[] {} ),


			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmSmokeZone,						"_103", 67, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmSmokeZoneAddress,				"_104", 68, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmSmoke,					"_102", 69, new string[] {}, new eArgumentType[] {} ),
			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmSmoke,				"_105", 70, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																												new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmHeatZone,						"_107", 71, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmHeatZoneAddress,					"_108", 72, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmHeat,						"_106", 73, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmHeat,					"_109", 74, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmMCPZone,							"_111", 75, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmMCPZoneAddress,					"_112", 76, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmMCP,						"_110", 77, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmMCP,					"_113", 78, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmMultiZone,						"_115", 79, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmMultiZoneAddress,				"_116", 80, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmMulti,					"_114", 81, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmMulti,				"_117", 82, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
																			
			new ZoneIdentifier				(Resources.CONTROLEXPRESSION_LONG_FireAlarmOtherZone,						"_119", 83, new string[] {ResManager.CONTROLEXPRESSION_LabelZone}, new eArgumentType[] {eArgumentType.Zone}),
			new AlarmPointIdentifier		(Resources.CONTROLEXPRESSION_LONG_FireAlarmOtherZoneAddress,				"_120", 84, new string[] {ResManager.CONTROLEXPRESSION_LabelZone, ResManager.CONTROLEXPRESSION_LabelAddress}, new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address}),
			new GeneralAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarmOther,					"_118", 85, new string[] {}, new eArgumentType[] {} ),

			new ConsecutiveAlarmPointIdentifier	(Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarmOther,				"_121", 86, new string[] {Resources.CONTROLEXPRESSION_LabelFromZone, Resources.CONTROLEXPRESSION_LabelFromAddress, Resources.CONTROLEXPRESSION_LabelToZone, Resources.CONTROLEXPRESSION_LabelToAddress, 
																											   Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive},
																											   new eArgumentType[] {eArgumentType.Zone, eArgumentType.Address, eArgumentType.Zone, eArgumentType.Address, eArgumentType.NumberOfConsecutive}),
			#region Operators
			new Identifier					(Resources.CONTROLEXPRESSION_AND, "&", 0, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_OR, "|", 0, new string[] {}, new eArgumentType[] {} ),
			new Identifier					(Resources.CONTROLEXPRESSION_NOT, "!", 0, new string[] {}, new eArgumentType[] {} )
			#endregion
		};
	}
}
