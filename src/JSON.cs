/*
 * A small JSON tree with a recursive-descent parser and a printer. Each node carries a type tag.
 * Objects and arrays keep their children in list, and objects also keep names in keys at the same
 * indexes. Parsing moves one index, passed by reference, through Parse, ParseString, SkipSpace and
 * Expect. The string constructor catches and logs any exception raised there and yields a NULL
 * node instead. Printing recurses through the tree into one StringBuilder, optionally indented
 * with tabs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSON
{
    public enum Type
    {
        NULL,
        STRING,
        NUMBER,
        OBJECT,
        ARRAY,
        BOOL
    }

    public Type type = Type.OBJECT;
    public List<JSON> list = new List<JSON>();
    /// <summary>
    /// For objects, keys runs parallel to list, so keys[i] names list[i]. Arrays leave it empty.
    /// </summary>
    public List<string> keys = new List<string>();
    public string str;
    public double n;
    public bool b;

    public JSON()
    {
    }

    public JSON(string text)
    {
        int i = 0;
        JSON parsed;
        try
        {
            parsed = Parse(text ?? string.Empty, ref i);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning("JSON parse error: " + e.Message);
            parsed = new JSON(Type.NULL);
        }
        // Only the first value is read; any text after it is not examined. The parsed node's lists
        // are taken over by reference, not copied.
        type = parsed.type;
        list = parsed.list;
        keys = parsed.keys;
        str = parsed.str;
        n = parsed.n;
        b = parsed.b;
    }

    private JSON(Type type)
    {
        this.type = type;
    }

    public static JSON Create(string text)
    {
        return new JSON(text);
    }

    public JSON this[string name]
    {
        get { return GetField(name); }
    }

    public bool HasField(string name)
    {
        return keys.Contains(name);
    }

    public JSON GetField(string name)
    {
        // This is a linear search. With duplicate keys the first one wins, and a missing name
        // gives null rather than a NULL node.
        int index = keys.IndexOf(name);
        return index < 0 ? null : list[index];
    }

    public void AddField(string name, JSON value)
    {
        // Each call appends without checking for an existing key, so repeated names are kept as
        // duplicates.
        type = Type.OBJECT;
        keys.Add(name);
        // A null value is stored as an explicit NULL node, so it prints as null.
        list.Add(value ?? new JSON(Type.NULL));
    }

    public void AddField(string name, string value)
    {
        AddField(name, value == null ? null : new JSON(Type.STRING) { str = value });
    }

    public void AddField(string name, bool value)
    {
        AddField(name, new JSON(Type.BOOL) { b = value });
    }

    public void AddField(string name, double value)
    {
        AddField(name, new JSON(Type.NUMBER) { n = value });
    }

    public void AddField(string name, float value)
    {
        // Going through the float's invariant text keeps its short form. For example, 0.1f is
        // stored as 0.1 rather than 0.10000000149011612.
        AddField(name, double.Parse(value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
    }

    public void AddField(string name, long value)
    {
        AddField(name, (double)value);
    }

    public void AddField(string name, int value)
    {
        AddField(name, (double)value);
    }

    public string Print(bool pretty = false)
    {
        var builder = new StringBuilder();
        Print(builder, pretty, 0);
        return builder.ToString();
    }

    public override string ToString()
    {
        return Print(false);
    }

    private void Print(StringBuilder builder, bool pretty, int depth)
    {
        switch (type)
        {
            case Type.STRING: PrintString(builder, str); break;
            case Type.NUMBER: builder.Append(n.ToString(CultureInfo.InvariantCulture)); break;
            case Type.BOOL: builder.Append(b ? "true" : "false"); break;
            case Type.NULL: builder.Append("null"); break;
            default:
                bool isObject = type == Type.OBJECT;
                builder.Append(isObject ? '{' : '[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) builder.Append(',');
                    // Pretty mode puts each child on its own line, indented by depth + 1 tabs. The
                    // closing bracket goes on a line at the parent's depth.
                    if (pretty) builder.Append('\n').Append('\t', depth + 1);
                    if (isObject)
                    {
                        PrintString(builder, keys[i]);
                        builder.Append(pretty ? ": " : ":");
                    }
                    list[i].Print(builder, pretty, depth + 1);
                }
                // Empty containers skip the newline, so they print as {} or [] in both modes.
                if (pretty && list.Count > 0) builder.Append('\n').Append('\t', depth);
                builder.Append(isObject ? '}' : ']');
                break;
        }
    }

    private static void PrintString(StringBuilder builder, string text)
    {
        builder.Append('"');
        foreach (char c in text)
        {
            switch (c)
            {
                case '"': builder.Append("\\\""); break;
                case '\\': builder.Append("\\\\"); break;
                case '\n': builder.Append("\\n"); break;
                case '\r': builder.Append("\\r"); break;
                case '\t': builder.Append("\\t"); break;
                case '\b': builder.Append("\\b"); break;
                case '\f': builder.Append("\\f"); break;
                default:
                    if (c < ' ') builder.Append("\\u").Append(((int)c).ToString("x4"));
                    else builder.Append(c);
                    break;
            }
        }
        builder.Append('"');
    }

    private static JSON Parse(string text, ref int i)
    {
        SkipSpace(text, ref i);
        // Running out of text where a value is expected throws, and the constructor turns that
        // into a NULL node.
        if (i >= text.Length) throw new FormatException("unexpected end");
        char c = text[i];
        if (c == '{' || c == '[')
        {
            var result = new JSON(c == '{' ? Type.OBJECT : Type.ARRAY);
            char close = c == '{' ? '}' : ']';
            i++;
            SkipSpace(text, ref i);
            // An immediately closing bracket gives an empty container. A trailing comma before the
            // bracket is not accepted.
            if (i < text.Length && text[i] == close)
            {
                i++;
                return result;
            }
            while (true)
            {
                if (result.type == Type.OBJECT)
                {
                    SkipSpace(text, ref i);
                    result.keys.Add(ParseString(text, ref i));
                    SkipSpace(text, ref i);
                    Expect(text, ref i, ':');
                }
                result.list.Add(Parse(text, ref i));
                SkipSpace(text, ref i);
                if (i < text.Length && text[i] == ',')
                {
                    i++;
                    continue;
                }
                Expect(text, ref i, close);
                return result;
            }
        }
        if (c == '"') return new JSON(Type.STRING) { str = ParseString(text, ref i) };
        // Literals match case-sensitively. The false node relies on b defaulting to false.
        if (string.CompareOrdinal(text, i, "true", 0, 4) == 0) { i += 4; return new JSON(Type.BOOL) { b = true }; }
        if (string.CompareOrdinal(text, i, "false", 0, 5) == 0) { i += 5; return new JSON(Type.BOOL); }
        if (string.CompareOrdinal(text, i, "null", 0, 4) == 0) { i += 4; return new JSON(Type.NULL); }
        // Anything else is read as a number from the run of sign, digit, point and exponent
        // characters. An empty or malformed run makes double.Parse throw.
        int start = i;
        while (i < text.Length && "+-.eE0123456789".IndexOf(text[i]) >= 0) i++;
        return new JSON(Type.NUMBER) { n = double.Parse(text.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture) };
    }

    private static string ParseString(string text, ref int i)
    {
        Expect(text, ref i, '"');
        var builder = new StringBuilder();
        // An unterminated string runs off the end and throws an index exception, which the
        // constructor also catches.
        while (text[i] != '"')
        {
            char c = text[i++];
            if (c != '\\')
            {
                builder.Append(c);
                continue;
            }
            c = text[i++];
            switch (c)
            {
                case 'n': builder.Append('\n'); break;
                case 'r': builder.Append('\r'); break;
                case 't': builder.Append('\t'); break;
                case 'b': builder.Append('\b'); break;
                case 'f': builder.Append('\f'); break;
                case 'u': builder.Append((char)Convert.ToInt32(text.Substring(i, 4), 16)); i += 4; break;
                // Other escaped characters are kept literally, which covers quotes, backslashes
                // and slashes.
                default: builder.Append(c); break;
            }
        }
        i++;
        return builder.ToString();
    }

    private static void SkipSpace(string text, ref int i)
    {
        while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
    }

    private static void Expect(string text, ref int i, char c)
    {
        // The message carries the index where the expected character was missing, to help locate
        // the error in the input.
        if (i >= text.Length || text[i] != c) throw new FormatException("expected '" + c + "' at " + i);
        i++;
    }
}
