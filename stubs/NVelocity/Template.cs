// Replacement for NVelocity's template parser and renderer (NVelocity.Template) for the input
// templates of the simulation wrapper (013). Own code. It knows the parts of the Velocity
// language that those templates use: references ($name, ${name}, $!name, properties, fields,
// method calls with arguments, enum members of a Type put into the context), #set, #if /
// #elseif / #else, #foreach ($velocityCount counts from 1), #end, #parse (another template of
// the same engine, merged with the same context), comments (## and #* *#),
// and expressions with literals, lists, arithmetic, comparisons and && || !.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace NVelocity
{
    public class Template
    {
        private readonly List<Node> nodes;

        public Template(string name, string text) : this(name, text, null)
        {
        }

        internal Template(string name, string text, App.VelocityEngine engine)
        {
            Name = name;
            var parser = new Parser(text, name, engine);
            nodes = parser.ParseBlock(out string terminator);
            if (terminator != null)
                throw parser.Error("#" + terminator + " without a matching directive");
        }

        public string Name { get; }

        public void Merge(VelocityContext context, TextWriter writer)
        {
            var scope = new Scope(context);
            foreach (Node node in nodes)
                node.Render(scope, writer);
        }

        // ---------------- syntax tree ----------------

        private sealed class Scope
        {
            public Scope(VelocityContext context) { Context = context; }
            public VelocityContext Context { get; }
        }

        private abstract class Node
        {
            public abstract void Render(Scope scope, TextWriter writer);
        }

        private abstract class Expr
        {
            public abstract object Eval(Scope scope);
        }

        private sealed class TextNode : Node
        {
            public string Text;
            public override void Render(Scope scope, TextWriter writer) => writer.Write(Text);
        }

        private sealed class RefNode : Node
        {
            public Reference Ref;
            public override void Render(Scope scope, TextWriter writer)
            {
                object value = Ref.Eval(scope);
                App.Events.EventCartridge ec = EventCartridgeOf(scope);
                if (ec != null)
                    value = ec.OnReferenceInsertion(Ref.Literal, value);
                writer.Write(value == null ? (Ref.Quiet ? "" : Ref.Literal) : Convert.ToString(value));
            }
        }

        private sealed class ParseNode : Node
        {
            public Expr Name;
            public App.VelocityEngine Engine;
            /// <summary>
            /// No nesting limit applies to #parse here, unlike Velocity, which refuses a #parse
            /// deeper than directive.parse.max.depth (10 by default).
            /// </summary>
            public override void Render(Scope scope, TextWriter writer) =>
                Engine.GetTemplate(Convert.ToString(Name.Eval(scope))).Merge(scope.Context, writer);
        }

        private static App.Events.EventCartridge EventCartridgeOf(Scope scope) => scope.Context.EventCartridge;

        private sealed class SetNode : Node
        {
            public string Name;
            public Expr Value;
            public string RightText;
            public override void Render(Scope scope, TextWriter writer)
            {
                object value = Value.Eval(scope);
                if (value == null)
                    EventCartridgeOf(scope)?.OnNullSet("$" + Name, RightText);
                else
                    scope.Context.Put(Name, value);
            }
        }

        private sealed class IfNode : Node
        {
            public List<KeyValuePair<Expr, List<Node>>> Branches = new List<KeyValuePair<Expr, List<Node>>>();
            public List<Node> Else;
            public override void Render(Scope scope, TextWriter writer)
            {
                foreach (var branch in Branches)
                    if (IsTrue(branch.Key.Eval(scope)))
                    {
                        RenderAll(branch.Value, scope, writer);
                        return;
                    }
                if (Else != null)
                    RenderAll(Else, scope, writer);
            }
        }

        private sealed class ForeachNode : Node
        {
            public string Name;
            public Expr Items;
            public List<Node> Body;
            public override void Render(Scope scope, TextWriter writer)
            {
                object items = Items.Eval(scope);
                if (items == null)
                    return;
                // A value that isn't enumerable runs the body once, with that value as the item
                // and $velocityCount at 1. Velocity logs such a value and renders nothing for the
                // loop.
                IEnumerable list = items is IEnumerable e && !(items is string) ? e : new[] { items };
                VelocityContext context = scope.Context;
                bool hadVar = context.ContainsKey(Name), hadCount = context.ContainsKey("velocityCount");
                object oldVar = context.Get(Name), oldCount = context.Get("velocityCount");
                int count = 0;
                foreach (object item in list)
                {
                    context.Put(Name, item);
                    context.Put("velocityCount", ++count);
                    RenderAll(Body, scope, writer);
                }
                if (hadVar) context.Put(Name, oldVar); else context.Remove(Name);
                if (hadCount) context.Put("velocityCount", oldCount); else context.Remove("velocityCount");
            }
        }

        private static void RenderAll(List<Node> nodes, Scope scope, TextWriter writer)
        {
            foreach (Node node in nodes)
                node.Render(scope, writer);
        }

        /// <summary>$root.member.method(args)...; null when a part is undefined.</summary>
        private sealed class Reference : Expr
        {
            public string Root;
            public List<KeyValuePair<string, List<Expr>>> Members = new List<KeyValuePair<string, List<Expr>>>();
            public bool Quiet;
            public string Literal;

            public override object Eval(Scope scope)
            {
                object value = scope.Context.Get(Root);
                foreach (var member in Members)
                {
                    if (value == null)
                        return null;
                    value = member.Value == null
                        ? GetMember(value, member.Key)
                        : Call(scope, value, member.Key, member.Value.Select(a => a.Eval(scope)).ToArray());
                }
                return value;
            }

            private object Call(Scope scope, object target, string name, object[] args)
            {
                Type type = target as Type ?? target.GetType();
                BindingFlags flags = BindingFlags.Public | BindingFlags.Static | (target is Type ? 0 : BindingFlags.Instance);
                // The first public method with this name and the same count of convertible
                // arguments is called, in the order GetMethods returns them. Velocity instead
                // picks the most specific overload and reports an ambiguous call as an error.
                foreach (MethodInfo method in type.GetMethods(flags).Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length != args.Length || !TryConvertAll(args, parameters, out object[] converted))
                        continue;
                    try
                    {
                        return method.Invoke(method.IsStatic ? null : target, converted);
                    }
                    catch (TargetInvocationException ex)
                    {
                        App.Events.EventCartridge ec = EventCartridgeOf(scope);
                        if (ec != null && ec.OnMethodException(type, name, ex.InnerException, out object render))
                            return render;
                        throw ex.InnerException;
                    }
                }
                return null;
            }

            private static bool TryConvertAll(object[] args, ParameterInfo[] parameters, out object[] converted)
            {
                converted = new object[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    Type type = parameters[i].ParameterType;
                    object arg = args[i];
                    if (arg == null ? type.IsValueType : !type.IsInstanceOfType(arg))
                    {
                        try
                        {
                            if (arg == null) return false;
                            converted[i] = type.IsEnum ? Enum.Parse(type, arg.ToString())
                                : arg is IConvertible && typeof(IConvertible).IsAssignableFrom(type) ? Convert.ChangeType(arg, type, CultureInfo.InvariantCulture)
                                : throw new InvalidCastException();
                        }
                        catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is ArgumentException || ex is OverflowException)
                        {
                            return false;
                        }
                    }
                    else
                        converted[i] = arg;
                }
                return true;
            }

            private static object GetMember(object target, string name)
            {
                if (target is Type t)
                {
                    if (t.IsEnum)
                        return Enum.GetNames(t).Contains(name) ? Enum.Parse(t, name) : null;
                    return StaticOrInstanceMember(t, null, name, BindingFlags.Public | BindingFlags.Static);
                }
                if (target is IDictionary dictionary)
                    return dictionary.Contains(name) ? dictionary[name] : null;
                return StaticOrInstanceMember(target.GetType(), target, name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            }

            private static object StaticOrInstanceMember(Type type, object target, string name, BindingFlags flags)
            {
                // the most derived one first where a class hides a member of its base
                PropertyInfo property = type.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
                    .OrderBy(p => p.Name == name ? 0 : 1).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (property != null)
                    return property.GetValue(property.GetGetMethod().IsStatic ? null : target);
                FieldInfo field = type.GetField(name, flags) ?? type.GetField(name, flags | BindingFlags.IgnoreCase);
                if (field != null)
                    return field.GetValue(field.IsStatic ? null : target);
                MethodInfo getter = type.GetMethod("get" + name, flags | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null);
                return getter?.Invoke(getter.IsStatic ? null : target, null);
            }
        }

        private sealed class Literal : Expr
        {
            public object Value;
            public override object Eval(Scope scope) => Value;
        }

        /// <summary>A double-quoted string: references in it are rendered.</summary>
        private sealed class Interpolated : Expr
        {
            public List<Node> Parts;
            public override object Eval(Scope scope)
            {
                var writer = new StringWriter(CultureInfo.InvariantCulture);
                RenderAll(Parts, scope, writer);
                return writer.ToString();
            }
        }

        private sealed class ListExpr : Expr
        {
            public List<Expr> Items;
            public override object Eval(Scope scope) => Items.Select(i => i.Eval(scope)).ToList();
        }

        private sealed class Unary : Expr
        {
            public string Op;
            public Expr Operand;
            public override object Eval(Scope scope)
            {
                object v = Operand.Eval(scope);
                if (Op == "!")
                    return !IsTrue(v);
                return v is int i ? (object)(-i) : v is long l ? (object)(-l) : -ToDouble(v);
            }
        }

        private sealed class Binary : Expr
        {
            public string Op;
            public Expr Left, Right;

            public override object Eval(Scope scope)
            {
                if (Op == "&&")
                    return IsTrue(Left.Eval(scope)) && IsTrue(Right.Eval(scope));
                if (Op == "||")
                    return IsTrue(Left.Eval(scope)) || IsTrue(Right.Eval(scope));
                object a = Left.Eval(scope), b = Right.Eval(scope);
                switch (Op)
                {
                    case "==": return AreEqual(a, b);
                    case "!=": return !AreEqual(a, b);
                    case "<": return Compare(a, b) < 0;
                    case ">": return Compare(a, b) > 0;
                    case "<=": return Compare(a, b) <= 0;
                    case ">=": return Compare(a, b) >= 0;
                }
                if (Op == "+" && (a is string || b is string))
                    return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
                if (a == null || b == null)
                    return null;
                if (IsInteger(a) && IsInteger(b))
                {
                    long x = Convert.ToInt64(a), y = Convert.ToInt64(b);
                    // A zero divisor gives 0 for both / and % here. Velocity logs an error for
                    // integer division or modulus by zero and yields null.
                    long r = Op == "+" ? x + y : Op == "-" ? x - y : Op == "*" ? x * y : y == 0 ? 0 : Op == "/" ? x / y : x % y;
                    return r >= int.MinValue && r <= int.MaxValue ? (object)(int)r : r;
                }
                double p = ToDouble(a), q = ToDouble(b);
                return Op == "+" ? p + q : Op == "-" ? p - q : Op == "*" ? p * q : Op == "/" ? p / q : p % q;
            }
        }

        private static bool IsTrue(object value) => value is bool b ? b : value != null;

        private static bool IsInteger(object v) => v is int || v is long || v is short || v is byte;

        private static bool IsNumber(object v) => IsInteger(v) || v is double || v is float || v is decimal;

        private static double ToDouble(object v) => Convert.ToDouble(v, CultureInfo.InvariantCulture);

        private static bool AreEqual(object a, object b)
        {
            if (a == null || b == null)
                return a == null && b == null;
            if (IsNumber(a) && IsNumber(b))
                return ToDouble(a) == ToDouble(b);
            if (a.GetType().IsEnum != b.GetType().IsEnum)
                return IsNumber(a) || IsNumber(b) ? Convert.ToInt64(a) == Convert.ToInt64(b) : a.ToString() == b.ToString();
            return a.Equals(b) || (a.GetType() != b.GetType() && a.ToString() == b.ToString());
        }

        private static int Compare(object a, object b)
        {
            if (IsNumber(a) && IsNumber(b))
                return ToDouble(a).CompareTo(ToDouble(b));
            if (a is IComparable c && b != null && a.GetType() == b.GetType())
                return c.CompareTo(b);
            // Operands that aren't both numbers or of one comparable type, a null among them,
            // throw here. Velocity logs an error and takes such a comparison as false.
            throw new InvalidOperationException("Cannot compare " + a + " and " + b);
        }

        // ---------------- parser ----------------

        private sealed class Parser
        {
            private readonly string s;
            private readonly string name;
            private readonly App.VelocityEngine engine;
            private int p;

            public Parser(string text, string name, App.VelocityEngine engine)
            {
                s = text;
                this.name = name;
                this.engine = engine;
            }

            public Exception Error(string message)
            {
                int line = s.Take(Math.Min(p, s.Length)).Count(c => c == '\n') + 1;
                return new FormatException(name + ", line " + line + ": " + message);
            }

            private char At(int i) => i < s.Length ? s[i] : '\0';

            private static bool IsIdStart(char c) => char.IsLetter(c) || c == '_';

            private static bool IsId(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '-';

            private string Identifier()
            {
                int start = p;
                while (IsId(At(p)) && !(At(p) == '-' && !IsId(At(p + 1)))) p++;
                return s.Substring(start, p - start);
            }

            /// <summary>Nodes up to #end, #else, #elseif or the end of the text (terminator null).</summary>
            public List<Node> ParseBlock(out string terminator)
            {
                var nodes = new List<Node>();
                var text = new StringBuilder();
                void FlushText()
                {
                    if (text.Length > 0) nodes.Add(new TextNode { Text = text.ToString() });
                    text.Clear();
                }
                while (p < s.Length)
                {
                    char c = s[p];
                    if (c == '#' && At(p + 1) == '#')
                    {
                        while (p < s.Length && s[p] != '\n') p++;
                        p++;
                        continue;
                    }
                    if (c == '#' && At(p + 1) == '*')
                    {
                        int end = s.IndexOf("*#", p + 2, StringComparison.Ordinal);
                        p = end < 0 ? s.Length : end + 2;
                        continue;
                    }
                    if (c == '#' && (IsIdStart(At(p + 1)) || At(p + 1) == '{'))
                    {
                        int start = p;
                        p++;
                        bool braced = At(p) == '{';
                        if (braced) p++;
                        string directive = Identifier();
                        if (braced && At(p) == '}') p++;
                        if (directive != "set" && directive != "if" && directive != "elseif" && directive != "else"
                            && directive != "end" && directive != "foreach" && directive != "parse")
                        {
                            // Directive names outside this list are copied out as plain text,
                            // including #macro, #include and #stop, which Velocity runs as
                            // directives.
                            text.Append(s, start, p - start);
                            continue;
                        }
                        TrimLineStart(text);
                        FlushText();
                        switch (directive)
                        {
                            case "end":
                            case "else":
                                EatLineEnd();
                                terminator = directive;
                                return nodes;
                            case "elseif":
                                terminator = directive;
                                return nodes;
                            case "set":
                                nodes.Add(ParseSet());
                                break;
                            case "if":
                                nodes.Add(ParseIf());
                                break;
                            case "foreach":
                                nodes.Add(ParseForeach());
                                break;
                            case "parse":
                                Expect('(');
                                nodes.Add(new ParseNode { Name = ParseExpr(), Engine = engine ?? throw Error("#parse needs a template of an engine") });
                                Expect(')');
                                EatLineEnd();
                                break;
                        }
                        continue;
                    }
                    if (c == '$' && (IsIdStart(At(p + 1)) || At(p + 1) == '{' || (At(p + 1) == '!' && (IsIdStart(At(p + 2)) || At(p + 2) == '{'))))
                    {
                        FlushText();
                        nodes.Add(new RefNode { Ref = ParseReference() });
                        continue;
                    }
                    // A backslash is plain text, so the reference after \$name still renders, with
                    // the backslash before it. In Velocity, \$name of a defined reference writes
                    // the literal $name.
                    text.Append(c);
                    p++;
                }
                FlushText();
                terminator = null;
                return nodes;
            }

            /// <summary>A directive alone on its line takes its indent along.</summary>
            private static void TrimLineStart(StringBuilder text)
            {
                int i = text.Length;
                while (i > 0 && (text[i - 1] == ' ' || text[i - 1] == '\t')) i--;
                if (i == 0 || text[i - 1] == '\n')
                    text.Length = i;
            }

            /// <summary>...and the rest of its line up to the line break.</summary>
            private void EatLineEnd()
            {
                int i = p;
                while (At(i) == ' ' || At(i) == '\t' || At(i) == '\r') i++;
                if (At(i) == '\n') p = i + 1;
                else if (i >= s.Length) p = i;
            }

            private void Expect(char c)
            {
                SkipSpace();
                if (At(p) != c)
                    throw Error("'" + c + "' expected");
                p++;
            }

            private void SkipSpace()
            {
                while (p < s.Length && char.IsWhiteSpace(s[p])) p++;
            }

            private Node ParseSet()
            {
                Expect('(');
                SkipSpace();
                if (At(p) != '$') throw Error("#set needs a $name");
                p++;
                if (At(p) == '{') p++;
                var node = new SetNode { Name = Identifier() };
                if (At(p) == '}') p++;
                Expect('=');
                SkipSpace();
                int start = p;
                node.Value = ParseExpr();
                node.RightText = s.Substring(start, p - start).Trim();
                Expect(')');
                EatLineEnd();
                return node;
            }

            private Node ParseIf()
            {
                var node = new IfNode();
                while (true)
                {
                    Expect('(');
                    Expr condition = ParseExpr();
                    Expect(')');
                    EatLineEnd();
                    List<Node> body = ParseBlock(out string terminator);
                    node.Branches.Add(new KeyValuePair<Expr, List<Node>>(condition, body));
                    if (terminator == "elseif")
                        continue;
                    if (terminator == "else")
                    {
                        node.Else = ParseBlock(out terminator);
                        if (terminator != "end") throw Error("#end expected after #else");
                    }
                    else if (terminator != "end")
                        throw Error("#end expected for #if");
                    return node;
                }
            }

            private Node ParseForeach()
            {
                Expect('(');
                SkipSpace();
                if (At(p) != '$') throw Error("#foreach needs a $name");
                p++;
                var node = new ForeachNode { Name = Identifier() };
                SkipSpace();
                if (!(At(p) == 'i' && At(p + 1) == 'n')) throw Error("'in' expected");
                p += 2;
                node.Items = ParseExpr();
                Expect(')');
                EatLineEnd();
                node.Body = ParseBlock(out string terminator);
                if (terminator != "end") throw Error("#end expected for #foreach");
                return node;
            }

            private Reference ParseReference()
            {
                int start = p;
                var reference = new Reference();
                p++;
                if (At(p) == '!') { reference.Quiet = true; p++; }
                bool braced = At(p) == '{';
                if (braced) p++;
                reference.Root = Identifier();
                while (At(p) == '.' && IsIdStart(At(p + 1)))
                {
                    p++;
                    string member = Identifier();
                    List<Expr> args = null;
                    if (At(p) == '(')
                    {
                        p++;
                        args = new List<Expr>();
                        SkipSpace();
                        while (At(p) != ')')
                        {
                            args.Add(ParseExpr());
                            SkipSpace();
                            if (At(p) == ',') p++;
                            else if (At(p) != ')') throw Error("',' or ')' expected");
                        }
                        p++;
                    }
                    reference.Members.Add(new KeyValuePair<string, List<Expr>>(member, args));
                }
                if (braced)
                {
                    if (At(p) != '}') throw Error("'}' expected");
                    p++;
                }
                reference.Literal = s.Substring(start, p - start);
                return reference;
            }

            // expressions: || && comparison + - * / % unary primary
            private Expr ParseExpr() => ParseBinary(0);

            private static readonly string[][] Levels =
            {
                new[] { "||", "or" }, new[] { "&&", "and" },
                new[] { "==", "!=", "<=", ">=", "<", ">", "eq", "ne", "le", "ge", "lt", "gt" },
                new[] { "+", "-" }, new[] { "*", "/", "%" }
            };

            private static readonly Dictionary<string, string> WordOps = new Dictionary<string, string>
            {
                { "or", "||" }, { "and", "&&" }, { "eq", "==" }, { "ne", "!=" }, { "le", "<=" }, { "ge", ">=" }, { "lt", "<" }, { "gt", ">" }
            };

            private Expr ParseBinary(int level)
            {
                if (level == Levels.Length)
                    return ParseUnary();
                Expr left = ParseBinary(level + 1);
                while (true)
                {
                    SkipSpace();
                    string op = Levels[level].FirstOrDefault(o => string.CompareOrdinal(s, p, o, 0, o.Length) == 0
                        && !(char.IsLetter(o[0]) && IsId(At(p + o.Length))));
                    if (op == null)
                        return left;
                    p += op.Length;
                    left = new Binary { Op = WordOps.TryGetValue(op, out string sym) ? sym : op, Left = left, Right = ParseBinary(level + 1) };
                }
            }

            private Expr ParseUnary()
            {
                SkipSpace();
                if (At(p) == '!' && At(p + 1) != '=')
                {
                    p++;
                    return new Unary { Op = "!", Operand = ParseUnary() };
                }
                if (string.CompareOrdinal(s, p, "not", 0, 3) == 0 && !IsId(At(p + 3)))
                {
                    p += 3;
                    return new Unary { Op = "!", Operand = ParseUnary() };
                }
                if (At(p) == '-' && !char.IsDigit(At(p + 1)))
                {
                    p++;
                    return new Unary { Op = "-", Operand = ParseUnary() };
                }
                return ParsePrimary();
            }

            private Expr ParsePrimary()
            {
                SkipSpace();
                char c = At(p);
                if (c == '(')
                {
                    p++;
                    Expr inner = ParseExpr();
                    Expect(')');
                    return inner;
                }
                if (c == '$')
                    return ParseReference();
                if (c == '[')
                {
                    p++;
                    var list = new ListExpr { Items = new List<Expr>() };
                    SkipSpace();
                    // Only comma-separated items are read. A range such as [1..3], which Velocity
                    // turns into a list of integers, stops here: the literal 1 ends at the first
                    // '.', and the next '.' raises "',' or ']' expected".
                    while (At(p) != ']')
                    {
                        list.Items.Add(ParseExpr());
                        SkipSpace();
                        if (At(p) == ',') p++;
                        else if (At(p) != ']') throw Error("',' or ']' expected");
                    }
                    p++;
                    return list;
                }
                if (c == '"' || c == '\'')
                {
                    int end = s.IndexOf(c, p + 1);
                    if (end < 0) throw Error("unterminated string");
                    string content = s.Substring(p + 1, end - p - 1);
                    p = end + 1;
                    if (c == '\'')
                        return new Literal { Value = content };
                    return new Interpolated { Parts = new Parser(content, name, engine).ParseBlock(out _) };
                }
                if (char.IsDigit(c) || c == '-')
                {
                    int start = p++;
                    while (char.IsDigit(At(p)) || (At(p) == '.' && char.IsDigit(At(p + 1)))) p++;
                    string number = s.Substring(start, p - start);
                    return new Literal
                    {
                        Value = number.Contains(".") ? (object)double.Parse(number, CultureInfo.InvariantCulture)
                            : int.Parse(number, CultureInfo.InvariantCulture)
                    };
                }
                if (IsIdStart(c))
                {
                    string word = Identifier();
                    if (word == "true" || word == "false")
                        return new Literal { Value = word == "true" };
                    throw Error("unknown word '" + word + "'");
                }
                throw Error("expression expected");
            }
        }
    }
}
