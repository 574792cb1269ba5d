/*
 * Turns Analytics expression trees into TeX math markup by overriding the base converter's hooks
 * for literals, names, indexing, functions, unary, binary, array and implicit-operator nodes. Each
 * hook converts its children back through ConvertData, so the tree is walked recursively and each
 * child's text is placed inside its parent's TeX. Most hooks first hand a degenerated node on to
 * its inner expression. They then decide per operand whether to wrap it in function brackets
 * through TeX.TexEnclose inside an extra brace group. Products are split into runs around division
 * and rebuilt from \frac and \cdot terms. Operators or subtypes with no TeX form raise
 * ArgumentException messages that include FormatTo.
 */
using System;
using Analytics.Syntactic;
using Analytics;


namespace Belrifen.Analytics
{
    /// <summary>A converter that produces TeX format for Analytics expressions.</summary>
    public class AnalyticsTeXConverter : AnalyticsConverter
    {
        /// <summary>
        /// Runs once before the type is first used and registers five extra converter types with
        /// the base class through AddConverter.
        /// </summary>
        static AnalyticsTeXConverter()
        {
            AddConverter(typeof(SqrtTeXConverter));
            AddConverter(typeof(RootTeXConverter));
            AddConverter(typeof(PowerTeXConverter));
            AddConverter(typeof(AbsoluteTeXConverter));
            AddConverter(typeof(ExponentTeXConverter));
        }

        /// <summary>
        /// Names the output format; every ArgumentException thrown by this class embeds this value
        /// in its message.
        /// </summary>
        public override string FormatTo()
        {
            // Override the abstract.
            return "TeX";
        }

        /// <summary>
        /// Only a literal accepted by LiteralExpression.IsPi is rewritten, as the pi symbol passed
        /// through the same TeX name conversion used for identifiers; every other literal keeps the
        /// base conversion.
        /// </summary>
        protected override string ConvertLiteral(LiteralExpression le)
        {
            // Override the virtual.
            if (LiteralExpression.IsPi(le))
            {
                return TeX.TeXConvertName(Symbols.PiSymbol.ToString()); ;
            }
            return base.ConvertLiteral(le);
        }
        /// <summary>
        /// Indexed names, function names and derivative and integral variables all pass through
        /// TeX.TeXConvertName here, so name handling for TeX sits in one place.
        /// </summary>
        protected override string ConvertName(string name)
        {
            // Override the virtual.
            return TeX.TeXConvertName(name);
        }
        /// <summary>
        /// Thin-space group placed between adjacent subscripts of an indexed name.
        /// </summary>
        protected string GetIndexSpace()
        {
            return @"{\,}";
        }
        protected override string ConvertIndexing(IndexingExpression ie)
        {
            // Override the virtual.
            string s = "{" + ConvertName(ie.Name) + "}";
            int count = ie.IndexCount;
            string s2 = "";
            int n = 0;
            // ll ends as the position of the last non-null index, or -1 when every slot is null,
            // in which case no subscript is written at all.
            int ll = -1;
            for (int j = count - 1; j >= 0; j--)
            {
                if (ie.Indexes[j] != null)
                {
                    ll = j;
                    break;
                }
            }

            for (int j = 0; j < count; j++)
            {
                if (ie.Indexes[j] == null)
                {
                    // Null slots after the last real index add nothing, not even a separator, and
                    // since no real index follows them, no separator is left hanging.
                    if (j < ll)
                    {
                        if (j > 0) s2 += GetIndexSpace();
                        s2 += "{:}";
                        n++;
                    }
                }
                else
                {
                    if (j > 0) s2 += GetIndexSpace();
                    s2 += ConvertData(ie.Indexes[j]);
                    n++;
                }
            }
            // n counts emitted entries; several must be grouped in braces because TeX applies _
            // only to the next token or group.
            if (n > 1)
            {
                s2 = "{" + s2 + "}";
            }
            if (s2 != "")
                s += "_" + s2;

            return s;
        }
        /// <summary>
        /// Separator, a comma followed by a space, placed between function parameters and between
        /// arguments.
        /// </summary>
        protected string GetArgumentSpace()
        {
            return @"{,\ }";
        }
        /// <summary>
        /// Produces {name}, then the parameters as scripts, then the arguments passed through
        /// TeX.TexEnclose with the function bracket symbols. Example: f with parameter p and
        /// arguments x and y gives {f}_P followed by TexEnclose applied to {X{,\ }Y}.
        /// </summary>
        protected override string DoConvertFunction(FunctionExpression fe)
        {
            // Override the virtual.
            string s = "{" + ConvertName(fe.Name) + "}";
            int paramcount = fe.ParameterCount;
            int argcount = fe.ArgumentCount;
            string s2 = "";

            // Exactly two parameters form a superscript and subscript pair: the first follows ^
            // and the second follows _, each inserted as converted with no extra braces. Any other
            // count is joined into one subscript.
            if (paramcount == 2)
            {
                string sp = ConvertData(fe.Parameters[0]);
                s2 = "^" + sp;
                sp = ConvertData(fe.Parameters[1]);
                s2 += "_" + sp;
            }
            else
            {
                for (int j = 0; j < paramcount; j++)
                {
                    if (j > 0) s2 += GetArgumentSpace();
                    string sp = ConvertData(fe.Parameters[j]);
                    s2 += sp;
                }

                // Zero parameters leave s2 empty, so no subscript marker is written.
                if (s2 != "")
                {
                    if (paramcount > 1)
                    {
                        s2 = "{" + s2 + "}";
                    }
                    s2 = "_" + s2;
                }
            }
            string s3 = "";
            for (int j = 0; j < argcount; j++)
            {
                if (j > 0) s3 += GetArgumentSpace();
                string sa = ConvertData(fe.Arguments[j]);
                s3 += sa;
            }
            // A single argument stays unbraced; several are grouped so the brackets wrap them as
            // one unit. With zero arguments an empty string is still passed to TexEnclose.
            if (s3 != "" && (argcount > 1))
            {
                s3 = "{" + s3 + "}";
            }
            s += s2 + TeX.TexEnclose(s3, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString());

            return s;
        }
        /// <summary>
        /// Converts the operand for ConvertUnary; when checkEnclose is set and ue.MustEnclose asks
        /// for it, the operand is put in function brackets inside a brace group, so the operator
        /// command that precedes it takes the whole bracketed text.
        /// </summary>
        protected string ConvertUnaryOperand(UnaryOperatorExpression ue, bool checkEnclose)
        {
            // Unary operand conversion
            string os = ConvertData(ue.Operand);

            // Enclose if required
            if (checkEnclose && ue.MustEnclose(ue.Operand))
            {
                os = "{" + TeX.TexEnclose(os, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString()) + "}";
            }
            return os;
        }
        /// <summary>
        /// Prefix operators prepend a TeX command or symbol, while Factorial, Apostrophe and Accent
        /// append their symbol. Absolute and Norm wrap the operand in sized single or double bars.
        /// Any other operator throws.
        /// </summary>
        protected override string ConvertUnary(UnaryOperatorExpression ue)
        {
            // Override the virtual

            // Degenerated ?
            if (ue.IsDegenerated) return ConvertData(ue.Degenerated);

            OperatorType ot = ue.Operator;

            bool checkEnclose = true;
            // The radical operand skips the MustEnclose check, so no brackets are added under
            // \sqrt.
            if (ot == OperatorType.Radical) checkEnclose = false;
            string os = ConvertUnaryOperand(ue, checkEnclose);

            // Parse operators
            switch (ot)
            {
                case OperatorType.Negate:
                    os = @"\lnot" + os;
                    break;
                case OperatorType.Question:
                    os = Symbols.QuestionOperator + os;
                    break;
                case OperatorType.Number:
                    // A backslash is placed before the number operator's symbol, making it a TeX
                    // control sequence.
                    os = @"\" + Symbols.NumberOperator + os;
                    break;
                case OperatorType.Minus:
                    os = Symbols.MinusOperator + os;
                    break;
                case OperatorType.Tilde:
                    os = @"\tilde" + os;
                    break;
                case OperatorType.Radical:
                    os = @"\sqrt" + os;
                    break;
                case OperatorType.Delta:
                    os = @"\Delta" + os;
                    break;
                case OperatorType.Sigma:
                    os = @"\sum" + os;
                    break;
                case OperatorType.Product:
                    os = @"\prod" + os;
                    break;
                case OperatorType.Factorial:
                    os = os + Symbols.FactorialOperator;
                    break;
                case OperatorType.Apostrophe:
                    os = os + Symbols.ApostropheOperator;
                    break;
                case OperatorType.Accent:
                    os = os + Symbols.AccentOperator;
                    break;
                case OperatorType.Absolute:
                    os = @"\left\lvert" + os + @"\right\rvert";
                    break;
                case OperatorType.Norm:
                    os = @"\left\lVert" + os + @"\right\rVert";
                    break;
                default:
                    throw new System.ArgumentException("Unary operator not supported with " + this.FormatTo() + " format: " + Utilities.GetOperatorSign(ot));
            }

            return os;
        }
        /// <summary>
        /// Converts operand i of a binary node and decides on brackets by the operand's kind.
        /// Passing checkEnclose as false returns the bare text; the product layout uses that for
        /// single operands that become a numerator or denominator on their own.
        /// </summary>
        protected string ConvertBinaryOperand(int i, BinaryOperationsExpression be, bool checkEnclose = true)
        {
            // Convert the operand
            BaseExpression opnd = be.Operands[i];

            string os = ConvertData(opnd);

            // Check enclose and enclosing the binary operand
            if (checkEnclose)
            {
                bool check = true;
                // A power operand is bracketed only when its precedence is strictly below this
                // node's; other binary operands defer to be.MustEnclose.
                if (opnd is BinaryOperationsExpression)
                {
                    BinaryOperationsExpression bo = opnd as BinaryOperationsExpression;
                    if (bo is PowerExpression)
                    {
                        check = bo.Precedence < be.Precedence;
                    }
                    else
                    {
                        check = be.MustEnclose(i, opnd);
                    }
                }
                else
                {
                    BaseExpression o = opnd;
                    if (o is StructuredExpression)
                    {
                        StructuredExpression se = o as StructuredExpression;
                        // The degenerated inner node is used only for the derivative and integral
                        // test; MustEnclose still receives the original operand.
                        if (se.IsDegenerated) o = se.Degenerated;
                    }
                    if (be is ProductExpression)
                    {
                        // Inside a product, derivative and integral operands are never bracketed;
                        // ConvertImplicit renders them as a \frac or as \int with a brace group.
                        if (o is DerivativeExpression || o is IntegralExpression)
                        {
                            check = false;
                        }
                        else
                        {
                            check = be.MustEnclose(i, opnd);
                        }
                    }
                    else
                    {
                        check = be.MustEnclose(i, opnd);
                    }
                }
                if (check)
                {
                    os = "{" + TeX.TexEnclose(os, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString()) + "}";
                }
            }
            return os;
        }
        /// <summary>
        /// Joins two factors with \cdot; it also merges successive divisors into a single
        /// denominator.
        /// </summary>
        protected string BuildMultiply(string l, string r)
        {
            return l + @"\cdot" + r;
        }
        /// <summary>
        /// Builds \frac from numerator and denominator; each flag wraps its part in braces, which a
        /// multi-token part needs because \frac takes only the next token or group.
        /// </summary>
        protected string BuildFraction(string num, string den, bool elemn, bool elemd)
        {
            string n = num;
            string d = den;

            if (elemn)
                n = "{" + n + "}";
            if (elemd)
                d = "{" + d + "}";

            return @"\frac" + n + d;
        }
        /// <summary>
        /// Maps a binary operator type to its TeX command or symbol; any type not listed throws
        /// ArgumentException.
        /// </summary>
        protected string GetBinaryOperator(OperatorType ot)
        {
            // Parse for binary operators
            switch (ot)
            {
                case OperatorType.LogicalAnd:
                    return @"\land";
                case OperatorType.LogicalOr:
                    return @"\lor";
                case OperatorType.Congruent:
                    return @"\equiv";
                case OperatorType.Approximate:
                    return @"\approx";
                case OperatorType.NotEqual:
                    return @"\neq";
                case OperatorType.Greater:
                    return Symbols.GreaterOperator.ToString();
                case OperatorType.Less:
                    return Symbols.LessOperator.ToString();
                case OperatorType.GreaterEqual:
                    return @"\geq";
                case OperatorType.LessEqual:
                    return @"\leq";
                case OperatorType.Add:
                    return Symbols.AddOperator.ToString();
                case OperatorType.Subtract:
                    return Symbols.SubtractOperator.ToString();
                case OperatorType.Multiply:
                    return @"\cdot";
                case OperatorType.Divide:
                    // The product layout never passes Divide here, because division is built with
                    // BuildFraction rather than written as an infix sign.
                    return @"\frac";
                case OperatorType.Implicit:
                    return @"\bullet";
                case OperatorType.Cross:
                    return @"\times";
                case OperatorType.Power:
                    return Symbols.PowerOperator.ToString();
                case OperatorType.Left:
                    return @"\leftarrow";
                case OperatorType.Right:
                    return @"\rightarrow";
                case OperatorType.Up:
                    return @"\uparrow";
                case OperatorType.Down:
                    return @"\downarrow";
                case OperatorType.Around:
                    return @"\leftrightarrow";
                case OperatorType.Angular:
                    return @"\updownarrow";
                default:
                    throw new System.ArgumentException("Binary operator not supported with " + this.FormatTo() + " format: " + Utilities.GetOperatorSign(ot));
            }
        }

        /// <summary>
        /// Decides whether the base of a power needs brackets. A degenerated structured node is
        /// judged by its inner expression. A literal is bracketed only when its text is longer than
        /// one character and either begins with Symbols.MinusOperator or is rejected by
        /// Parser.IsReal, so a one-character literal such as x stays bare. A unary operand is
        /// bracketed unless it is a tilde, and any other operand is bracketed when its precedence
        /// is at most the power's.
        /// </summary>
        protected bool EnclosePowerOperand(BaseExpression opnd, PowerExpression pe)
        {
            // Determines if enclosing is required with power operand.
            if (opnd is StructuredExpression)
            {
                StructuredExpression se = opnd as StructuredExpression;
                if (se.IsDegenerated) return EnclosePowerOperand(se.Degenerated, pe);
            }
            if (opnd is LiteralExpression)
            {
                string s = (opnd as LiteralExpression).Reconstruct();
                bool rr = s.Length > 1;
                if (rr)
                {
                    if (s[0] == Symbols.MinusOperator)
                    {
                        rr = true;
                    }
                    else
                    {
                        rr = !global::Analytics.Syntactic.Parser.IsReal(s);
                    }
                }
                return rr;
            }
            else
            if (opnd is UnaryOperatorExpression)
            {
                return !((opnd as UnaryOperatorExpression).Operator == OperatorType.Tilde);
            }
            else
            if (opnd is BinaryOperationsExpression)
            {
                // The test uses <=, unlike the strict < in ConvertBinaryOperand, so an operand of
                // equal precedence is bracketed as a power base but not elsewhere.
                return (opnd as BinaryOperationsExpression).Precedence <= pe.Precedence;
            }
            else
            {
                return opnd.Precedence <= pe.Precedence;
            }
        }
        /// <summary>
        /// Operands run from 0 to OperationCount, and operator j-1 sits between operands j-1 and j.
        /// Logical, relational, sum and arrow nodes become a flat infix chain, products and powers
        /// have their own layouts, and any other subtype throws.
        /// </summary>
        protected override string ConvertBinary(BinaryOperationsExpression be)
        {
            // Override the virtual
            // Degenerated ?
            if (be.IsDegenerated) return ConvertData(be.Degenerated);

            int oprcount = be.OperationCount;

            if (be is LogicalExpression)
            {
                LogicalExpression bbe = be as LogicalExpression;
                string s = ConvertBinaryOperand(0, bbe);
                for (int j = 1; j <= oprcount; j++)
                {
                    string s2 = ConvertBinaryOperand(j, bbe);
                    OperatorType ot = Utilities.GetOperatorType(bbe.Operators[j - 1], OperatorArity.Binary);
                    s += GetBinaryOperator(ot) + s2;
                }
                return s;
            }
            else if (be is RelationalExpression)
            {
                RelationalExpression bbe = be as RelationalExpression;
                string s = ConvertBinaryOperand(0, bbe);
                for (int j = 1; j <= oprcount; j++)
                {
                    string s2 = ConvertBinaryOperand(j, bbe);
                    OperatorType ot = Utilities.GetOperatorType(bbe.Operators[j - 1], OperatorArity.Binary);
                    s += GetBinaryOperator(ot) + s2;
                }
                return s;
            }
            else if (be is SumExpression)
            {
                SumExpression bbe = be as SumExpression;
                string s = ConvertBinaryOperand(0, bbe);
                for (int j = 1; j <= oprcount; j++)
                {
                    string s2 = ConvertBinaryOperand(j, bbe);
                    OperatorType ot = Utilities.GetOperatorType(bbe.Operators[j - 1], OperatorArity.Binary);
                    s += GetBinaryOperator(ot) + s2;
                }
                return s;
            }
            else if (be is ProductExpression)
            {
                // Operands are grouped into runs that break wherever the following operator
                // switches between divide and non-divide, so a numerator run includes the operand
                // left of the division sign. A non-divide run becomes a term joined by its own
                // operators. A divide run becomes the denominator of a fraction over the previous
                // term, with its divisors merged by \cdot. The terms are finally joined with
                // \cdot.
                ProductExpression bbe = be as ProductExpression;
                // lastd is true while the current run is non-divide, den holds the last operand
                // index of the previous run (starting at -1), and elemd is that run's operand
                // count, used to brace a numerator.
                bool lastd = true;
                //Solve
                int num = 0;
                int den = -1;
                int ss = 0;
                string[] terms = new string[oprcount + 1];
                int elemd = 0;
                for (; num <= oprcount; num++)
                {
                    //Solve Div
                    bool r;
                    if (num < oprcount)
                    {
                        // r tells whether the operator after operand num is not a division. The
                        // last operand has no following operator and counts as true, and the num
                        // == oprcount test forces the final run to flush.
                        r = !(Utilities.GetOperatorType(bbe.Operators[num], OperatorArity.Binary) == OperatorType.Divide);
                    }
                    else
                    {
                        r = true;
                    }

                    if ((r != lastd) || (num == oprcount))
                    {
                        int nelems = num - den;
                        string term = "";
                        for (int j = den + 1; j <= num; j++)
                        {
                            // Single-operand runs skip the bracket check because they become a
                            // bare numerator or denominator; only the last operand of a trailing
                            // non-divide run is still checked.
                            bool chk = (nelems > 1) || (lastd && (j == oprcount));
                            string s2 = ConvertBinaryOperand(j, bbe, chk);
                            if (term == "")
                            {
                                term = s2;
                            }
                            else
                            {
                                if (lastd)
                                {
                                    OperatorType ot = Utilities.GetOperatorType(bbe.Operators[j - 1], OperatorArity.Binary);
                                    term += GetBinaryOperator(ot) + s2;
                                }
                                else
                                {
                                    term = BuildMultiply(term, s2);
                                }
                            }
                        }
                        if (lastd)
                        {
                            terms[ss] = term;
                            ss++;
                        }
                        else
                        {
                            // Example: a times b divided by c has operators [multiply, divide]. At
                            // num 1 the run a, b is stored as A\cdot B, and at num 2 the run c
                            // becomes its denominator, giving \frac{A\cdot B}C. For a/b/c the run
                            // b, c merges into B\cdot C, giving \fracA{B\cdot C}.
                            terms[ss - 1] = BuildFraction(terms[ss - 1], term, elemd > 1, nelems > 1);
                            // A fraction gets its own brace group when earlier terms exist or
                            // operands remain, so a/b*c yields {\fracAB}\cdot C.
                            if ((ss > 1) || (num < oprcount))
                            {
                                terms[ss - 1] = "{" + terms[ss - 1] + "}";
                            }
                        }
                        den = num;
                        lastd = r;
                        elemd = nelems;
                    }
                }
                // terms was sized for one term per operand; trimming to ss keeps only the entries
                // that were filled.
                System.Array.Resize(ref terms, ss);
                string s = terms[0];
                for (num = 1; num < ss; num++)
                {
                    //Multiply
                    s = BuildMultiply(s, terms[num]);
                }
                return s;
            }
            else if (be is PowerExpression)
            {
                // The base is bracketed per EnclosePowerOperand, then each exponent is appended in
                // order as ^ followed by its unbracketed text.
                PowerExpression bbe = be as PowerExpression;
                string s = ConvertData(bbe.Operands[0]);
                if (this.EnclosePowerOperand(bbe.Operands[0], bbe))
                {
                    s = "{" + TeX.TexEnclose(s, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString()) + "}";
                }
                for (int j = 1; j <= oprcount; j++)
                {
                    // From the second exponent on, the accumulated text goes through TexEnclose
                    // before the next ^, so for a^b^c, A^B is enclosed first and ^C appended
                    // after.
                    if (j > 1) s = TeX.TexEnclose(s, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString());
                    string s2 = ConvertData(bbe.Operands[j]);
                    s += "^" + s2;
                }
                return s;
            }
            else if (be is ArrowExpression)
            {
                ArrowExpression bbe = be as ArrowExpression;
                string s = ConvertBinaryOperand(0, bbe);
                for (int j = 1; j <= oprcount; j++)
                {
                    string s2 = ConvertBinaryOperand(j, bbe);
                    OperatorType ot = Utilities.GetOperatorType(bbe.Operators[j - 1], OperatorArity.Binary);
                    s += GetBinaryOperator(ot) + s2;
                }
                return s;
            }

            throw new System.ArgumentException(this.FormatTo() + ": Unsupported expression type " + be.GetType().Name);
        }
        /// <summary>
        /// Writes vectors and matrices as amsmath matrix environments, with rows separated by \\
        /// and columns by &amp;; other array subtypes throw.
        /// </summary>
        protected override string ConvertArray(ArrayExpression ae)
        {
            // Override the virtual

            // Degenerated ?
            if (ae.IsDegenerated) return ConvertData(ae.Degenerated);

            if (ae is VectorExpression)
            {
                string ss = "";
                int len = ae.Size(1);
                for (int j = 0; j < len; j++)
                {
                    if (j > 0) ss += @"\\";
                    string s = ConvertData(ae.Data[j]);
                    ss += s;
                }
                // Bmatrix draws curly braces; a vector's Size(1) entries form a single column.
                ss = @"\begin{Bmatrix}" + ss + @"\end{Bmatrix}";
                return ss;
            }
            else if (ae is MatrixExpression)
            {
                string ss = "";
                // Matrix cells are read from the flat Data row by row: in a 2x3 matrix, row one is
                // Data[0..2] and row two is Data[3..5], with indx advancing once per cell.
                int rwlen = ae.Size(1);
                int cllen = ae.Size(2);
                int indx = 0;
                for (int r = 0; r < rwlen; r++)
                {
                    if (r > 0) ss += @"\\";
                    for (int j = 0; j < cllen; j++)
                    {
                        if (j > 0) ss += "&";
                        string s = ConvertData(ae.Data[indx]);
                        ss += s;
                        indx++;
                    }
                }
                // bmatrix draws square brackets.
                ss = @"\begin{bmatrix}" + ss + @"\end{bmatrix}";
                return ss;
            }

            throw new System.ArgumentException("Array Expression type not supported for " + this.FormatTo() + " format: " + ae.GetType().Name);
        }
        /// <summary>
        /// A non-degenerated product integrand is never bracketed, a degenerated one is judged by
        /// its inner expression, and any other operand goes to IntegralExpression.MustEnclose.
        /// </summary>
        protected bool EncloseIntOperand(BaseExpression opnd, int precedence)
        {
            if (opnd is ProductExpression)
            {
                ProductExpression pe = opnd as ProductExpression;
                return pe.IsDegenerated && EncloseIntOperand(pe.Degenerated, precedence);
            }

            return IntegralExpression.MustEnclose(opnd, precedence);
        }
        /// <summary>
        /// Handles derivatives, integrals and implicit function calls; other implicit subtypes
        /// throw.
        /// </summary>
        protected override string ConvertImplicit(ImplicitOperatorExpression ime)
        {
            // Override the virtual

            // Degenerated ?
            if (ime.IsDegenerated) return ConvertData(ime.Degenerated);

            if (ime is DerivativeExpression)
            {
                DerivativeExpression iime = ime as DerivativeExpression;
                string ss = ConvertData(iime.Operand);
                if (DerivativeExpression.MustEnclose(iime.Operand, iime.Precedence))
                {
                    ss = "{" + TeX.TexEnclose(ss, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString()) + "}";
                }
                // An overall order above 1 becomes a superscript on the numerator's \partial:
                // order 2 gives {\partial^2F}.
                if (iime.Order > 1)
                {
                    ss = "^" + iime.Order.ToString() + ss;
                }
                ss = @"{\partial" + ss + "}";

                string dif = "";
                // One {\partial{v}} group is added per entry of Orders, reading Variables at the
                // same position, with ^k added when that order exceeds 1. Example: order 3 with x
                // at order 2 and y at order 1 gives
                // \frac{\partial^3F}{{\partial{x}^2}{\partial{y}}}; a lone group is already
                // braced, so it needs none extra.
                int lenord = Utilities.SafeArrayLength(iime.Orders);
                for (int j = 0; j < lenord; j++)
                {
                    string d = "{" + ConvertName(iime.Variables[j]) + "}";
                    if (iime.Orders[j] > 1)
                    {
                        d += "^" + iime.Orders[j].ToString();
                    }
                    dif += @"{\partial" + d + "}";

                }
                ss = BuildFraction(ss, dif, false, lenord > 1);
                return ss;
            }
            else if (ime is IntegralExpression)
            {
                IntegralExpression iime = ime as IntegralExpression;
                string ss = ConvertData(iime.Operand);
                if (EncloseIntOperand(iime.Operand, iime.Precedence))
                {
                    ss = "{" + TeX.TexEnclose(ss, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString()) + "}";
                }

                string dif = "{" + ConvertName(iime.Variable) + "}";
                string ands = string.Empty;
                // Limits are optional: the first becomes a subscript and the second a superscript
                // of \int, each only when set.
                if (iime.Limit1 != null)
                {
                    ands += "_" + ConvertData(iime.Limit1);
                }
                if (iime.Limit2 != null)
                {
                    ands += "^" + ConvertData(iime.Limit2);
                }
                // The integrand and the differential share one brace group after \int, as in
                // \int_A^B{Fd{x}}.
                ss = @"\int" + ands + "{" + ss + "d" + dif + "}";
                return ss;
            }
            else if (ime is ImplicitFunctionExpression)
            {
                // Arguments are laid out as in DoConvertFunction but with no parameter scripts:
                // {name}, then the arguments through TexEnclose, grouped in braces when there are
                // several.
                ImplicitFunctionExpression iime = ime as ImplicitFunctionExpression;
                int lenarg = Utilities.SafeArrayLength(iime.Arguments);
                string ss = "{" + ConvertName(iime.Name) + "}";
                string args = "";
                for (int j = 0; j < lenarg; j++)
                {
                    if (j > 0) args += this.GetArgumentSpace();
                    string s = ConvertData(iime.Arguments[j]);
                    args += s;
                }
                if (args != "" && (lenarg > 1))
                {
                    args = "{" + args + "}";
                }
                ss += TeX.TexEnclose(args, Symbols.FunctionLeftBracket.ToString(), Symbols.FunctionRightBracket.ToString());
                return ss;
            }

            throw new System.ArgumentException("Implicit operator Expression type not supported for " + this.FormatTo() + " format: " + ime.GetType().Name);

        }
    }
}
