namespace nsoftware.core {
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using nsoftware.core.j2cs;
/// <summary>
/// SGML/XML parser with a document tree and path navigation.
/// <para>
/// Text is fed one character at a time through bi (a, k and h feed many). Start and end tags are
/// reported through the virtual bk and bl, whose base versions build the tree, so a subclass
/// that overrides them (ibo11ca) sees every tag before the tree does. End tags may be left out,
/// as SGML does (see EndTag); an end tag that names no element is error 10201. Processing
/// instructions, comments and declarations are skipped; text outside the top element is ignored.
/// Element text is kept as written and entity references are resolved when it is read (ab).
/// </para>
/// <para>
/// Paths (j moves, c tests): a leading "/" starts at the document, whose only child is the top
/// element, so "/OFX/BANKMSGSRSV1" names the top element first (error 209 when it differs).
/// Steps are separated by "/": a name selects the first child of that name ("NAME[n]" the n-th),
/// "[n]" the n-th child (1-based), ".." the parent (the document stays the document) and "." the
/// element itself. Empty steps are skipped, so a trailing "/" changes nothing and "" names the
/// current element. A step that cannot be followed (a missing child, an index out of range) is
/// error 207; j then leaves the position where it was.
/// </para>
/// </summary>
internal class ibo11an : IDisposable {
    /// <summary>
    /// One element of the tree; the document itself is a node without a name.
    /// </summary>
    private sealed class Node {
        internal string Name = "";
        internal string Prefix = "";
        internal string Namespace = "";
        internal StringBuilder Text = new StringBuilder();
        internal Node Parent;
        internal List<Node> Children = new List<Node>();
        internal List<KeyValuePair<string, string>> Attributes = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// The name as written in the tag, with its prefix if any.
        /// </summary>
        internal string QualifiedName {
            get { return this.Prefix.Length > 0 ? this.Prefix + ":" + this.Name : this.Name; }
        }
    }

    private const int StateText = 0;
    private const int StateTagOpen = 1;
    private const int StateStartTag = 2;
    private const int StateEndTag = 3;
    private const int StateInstruction = 4;
    private const int StateMarkup = 5;
    private const int StateComment = 6;
    private const int StateCData = 7;
    private const int StateDeclaration = 8;

    private object parent;
    private object context;
    private int state;
    private StringBuilder markup = new StringBuilder();
    private char quote;
    private int declarationDepth;
    private Node document;
    private Node open;
    private Node current;
    private List<KeyValuePair<string, string>> pendingAttributes;
    private bool buildDom = false;
    private bool trimText = false;

    public ibo11an(object parent, object context) {
        this.parent = parent;
        this.context = context;
        this.ResetState();
    }

    #region Options

    /// <summary>
    /// BuildDOM: when off, tags are still reported but j, c and the readers fail with error 210.
    /// Kept across bj and y.
    /// </summary>
    public void d(bool value) {
        this.buildDom = value;
    }

    /// <summary>
    /// When on, ab returns element text without the white space (line breaks included) around it,
    /// as SGML leaf values run up to the next tag. Kept across bj and y.
    /// </summary>
    public void e(bool value) {
        this.trimText = value;
    }

    #endregion

    #region Feeding

    /// <summary>
    /// Starts a new document: parser state and tree are cleared, the position is the document.
    /// </summary>
    public virtual void bj() {
        this.ResetState();
    }

    /// <summary>
    /// Clears the document (same as bj).
    /// </summary>
    public void y() {
        this.bj();
    }

    private void ResetState() {
        this.state = StateText;
        this.markup.Length = 0;
        this.quote = '\0';
        this.declarationDepth = 0;
        this.document = new Node();
        this.open = this.document;
        this.current = this.document;
        this.pendingAttributes = null;
    }

    /// <summary>
    /// Feeds count characters of buffer starting at offset.
    /// </summary>
    public void a(char[] buffer, int offset, int count) {
        for (int i = 0; i < count; i++) {
            this.bi(buffer[offset + i]);
        }
    }

    /// <summary>
    /// Feeds text (markup and content alike).
    /// </summary>
    public void k(ibo11n text) {
        if (text == null) {
            return;
        }
        int length = text.b();
        for (int i = 0; i < length; i++) {
            this.bi(text.b(i));
        }
    }

    /// <summary>
    /// Feeds a whole text and checks that it ended cleanly: inside a tag is error 205, with
    /// elements still open error 206.
    /// </summary>
    public void h(ibo11n text) {
        this.k(text);
        if (this.state != StateText) {
            throw new ibo11l(205);
        }
        if (this.open != this.document) {
            throw new ibo11l(206);
        }
    }

    /// <summary>
    /// Feeds one character.
    /// </summary>
    protected internal virtual void bi(char ch) {
        switch (this.state) {
            case StateText:
                if (ch == '<') {
                    this.state = StateTagOpen;
                    this.markup.Length = 0;
                }
                else {
                    this.AppendText(ch);
                }
                break;
            case StateTagOpen:
                if (ch == '/') {
                    this.state = StateEndTag;
                }
                else if (ch == '?') {
                    this.state = StateInstruction;
                }
                else if (ch == '!') {
                    this.state = StateMarkup;
                }
                else if (ch == '>' || char.IsWhiteSpace(ch)) {
                    throw new ibo11l(204);
                }
                else {
                    this.state = StateStartTag;
                    this.quote = '\0';
                    this.markup.Append(ch);
                }
                break;
            case StateStartTag:
                if (this.quote != '\0') {
                    if (ch == this.quote) {
                        this.quote = '\0';
                    }
                    this.markup.Append(ch);
                }
                else if (ch == '"' || ch == '\'') {
                    this.quote = ch;
                    this.markup.Append(ch);
                }
                else if (ch == '>') {
                    this.state = StateText;
                    string tag = this.markup.ToString();
                    this.markup.Length = 0;
                    this.StartTag(tag);
                }
                else {
                    this.markup.Append(ch);
                }
                break;
            case StateEndTag:
                if (ch == '>') {
                    this.state = StateText;
                    string tag = this.markup.ToString().Trim();
                    this.markup.Length = 0;
                    this.EndTag(tag);
                }
                else {
                    this.markup.Append(ch);
                }
                break;
            case StateInstruction:
                if (ch == '>' && this.markup.Length > 0 && this.markup[this.markup.Length - 1] == '?') {
                    this.state = StateText;
                    this.markup.Length = 0;
                }
                else {
                    this.markup.Append(ch);
                }
                break;
            case StateMarkup:
                this.markup.Append(ch);
                string start = this.markup.ToString();
                if (start == "--") {
                    this.state = StateComment;
                    this.markup.Length = 0;
                }
                else if (start == "[CDATA[") {
                    this.state = StateCData;
                    this.markup.Length = 0;
                }
                else if (ch == '>') {
                    this.state = StateText;
                    this.markup.Length = 0;
                }
                else if (!"--".StartsWith(start, StringComparison.Ordinal) && !"[CDATA[".StartsWith(start, StringComparison.Ordinal)) {
                    this.state = StateDeclaration;
                    this.declarationDepth = ch == '[' ? 1 : 0;
                    this.markup.Length = 0;
                }
                break;
            case StateComment:
                this.markup.Append(ch);
                if (ch == '>' && EndsWith(this.markup, "-->")) {
                    this.state = StateText;
                    this.markup.Length = 0;
                }
                break;
            case StateCData:
                this.markup.Append(ch);
                if (ch == '>' && EndsWith(this.markup, "]]>")) {
                    this.state = StateText;
                    string content = this.markup.ToString(0, this.markup.Length - 3);
                    this.markup.Length = 0;
                    // Kept escaped, since element text is resolved when it is read.
                    foreach (char c in content) {
                        if (c == '&') {
                            this.AppendText("&amp;");
                        }
                        else if (c == '<') {
                            this.AppendText("&lt;");
                        }
                        else {
                            this.AppendText(c);
                        }
                    }
                }
                break;
            case StateDeclaration:
                if (ch == '[') {
                    this.declarationDepth++;
                }
                else if (ch == ']' && this.declarationDepth > 0) {
                    this.declarationDepth--;
                }
                else if (ch == '>' && this.declarationDepth == 0) {
                    this.state = StateText;
                }
                break;
        }
    }

    private static bool EndsWith(StringBuilder text, string end) {
        if (text.Length < end.Length) {
            return false;
        }
        for (int i = 0; i < end.Length; i++) {
            if (text[text.Length - end.Length + i] != end[i]) {
                return false;
            }
        }
        return true;
    }

    private void AppendText(char ch) {
        if (this.open != this.document) {
            this.open.Text.Append(ch);
        }
    }

    private void AppendText(string text) {
        if (this.open != this.document) {
            this.open.Text.Append(text);
        }
    }

    /// <summary>
    /// Handles the inside of a start tag: the name, attributes and a closing "/".
    /// </summary>
    private void StartTag(string tag) {
        bool empty = false;
        tag = tag.TrimEnd();
        if (tag.EndsWith("/", StringComparison.Ordinal)) {
            empty = true;
            tag = tag.Substring(0, tag.Length - 1).TrimEnd();
        }
        int position = 0;
        while (position < tag.Length && !char.IsWhiteSpace(tag[position])) {
            position++;
        }
        string qualifiedName = tag.Substring(0, position);
        if (qualifiedName.Length == 0) {
            throw new ibo11l(204);
        }
        List<KeyValuePair<string, string>> attributes = ParseAttributes(tag, position);
        string prefix = "";
        string name = qualifiedName;
        int colon = qualifiedName.IndexOf(':');
        if (colon > 0) {
            prefix = qualifiedName.Substring(0, colon);
            name = qualifiedName.Substring(colon + 1);
        }
        string uri = this.FindNamespace(prefix, attributes, this.open);
        this.pendingAttributes = attributes;
        this.bk(ibo11n.a(uri), ibo11n.a(prefix), ibo11n.a(name), empty);
        if (empty) {
            this.bl(ibo11n.a(uri), ibo11n.a(prefix), ibo11n.a(name), true);
        }
    }

    /// <summary>
    /// Handles an end tag, as SGML leaves end tags out: one for an open element closes it and the
    /// elements open inside it; one for an element closed earlier without children (taken for a
    /// leaf, as ibo11ca takes every tag it does not know) makes the elements that followed it its
    /// children. Error 10201 when it names neither.
    /// </summary>
    private void EndTag(string qualifiedName) {
        for (Node node = this.open; node != this.document; node = node.Parent) {
            if (node.QualifiedName == qualifiedName) {
                while (this.open != node) {
                    this.bl(ibo11n.a(this.open.Namespace), ibo11n.a(this.open.Prefix), ibo11n.a(this.open.Name), false);
                }
                this.bl(ibo11n.a(node.Namespace), ibo11n.a(node.Prefix), ibo11n.a(node.Name), false);
                return;
            }
        }
        List<Node> siblings = this.open.Children;
        for (int i = siblings.Count - 1; i >= 0; i--) {
            Node leaf = siblings[i];
            if (leaf.QualifiedName == qualifiedName && leaf.Children.Count == 0) {
                for (int j = i + 1; j < siblings.Count; j++) {
                    siblings[j].Parent = leaf;
                    leaf.Children.Add(siblings[j]);
                }
                siblings.RemoveRange(i + 1, siblings.Count - i - 1);
                return;
            }
        }
        throw new ibo11l(10201);
    }

    private static List<KeyValuePair<string, string>> ParseAttributes(string tag, int position) {
        List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();
        while (position < tag.Length) {
            while (position < tag.Length && char.IsWhiteSpace(tag[position])) {
                position++;
            }
            int nameStart = position;
            while (position < tag.Length && tag[position] != '=' && !char.IsWhiteSpace(tag[position])) {
                position++;
            }
            string name = tag.Substring(nameStart, position - nameStart);
            while (position < tag.Length && char.IsWhiteSpace(tag[position])) {
                position++;
            }
            string value = "";
            if (position < tag.Length && tag[position] == '=') {
                position++;
                while (position < tag.Length && char.IsWhiteSpace(tag[position])) {
                    position++;
                }
                if (position < tag.Length && (tag[position] == '"' || tag[position] == '\'')) {
                    char quoteChar = tag[position++];
                    int valueStart = position;
                    while (position < tag.Length && tag[position] != quoteChar) {
                        position++;
                    }
                    value = tag.Substring(valueStart, position - valueStart);
                    position++;
                }
                else {
                    int valueStart = position;
                    while (position < tag.Length && !char.IsWhiteSpace(tag[position])) {
                        position++;
                    }
                    value = tag.Substring(valueStart, position - valueStart);
                }
            }
            if (name.Length > 0) {
                attributes.Add(new KeyValuePair<string, string>(name, Resolve(value)));
            }
        }
        return attributes;
    }

    /// <summary>
    /// The namespace bound to prefix by the new element's own attributes or its ancestors; empty
    /// when there is none.
    /// </summary>
    private string FindNamespace(string prefix, List<KeyValuePair<string, string>> attributes, Node ancestor) {
        string declaration = prefix.Length > 0 ? "xmlns:" + prefix : "xmlns";
        if (attributes != null) {
            foreach (KeyValuePair<string, string> attribute in attributes) {
                if (attribute.Key == declaration) {
                    return attribute.Value;
                }
            }
        }
        for (Node node = ancestor; node != null; node = node.Parent) {
            foreach (KeyValuePair<string, string> attribute in node.Attributes) {
                if (attribute.Key == declaration) {
                    return attribute.Value;
                }
            }
        }
        return "";
    }

    /// <summary>
    /// Start tag: the base version adds the element to the tree and makes it the open element.
    /// flag is true for an empty-element tag ("&lt;X/&gt;"), which bl closes at once.
    /// </summary>
    public virtual void bk(ibo11n namespaceUri, ibo11n prefix, ibo11n tagName, bool flag) {
        Node node = new Node();
        node.Name = ibo11n.a(tagName) ?? "";
        node.Prefix = ibo11n.a(prefix) ?? "";
        node.Namespace = ibo11n.a(namespaceUri) ?? "";
        if (this.pendingAttributes != null) {
            node.Attributes = this.pendingAttributes;
            this.pendingAttributes = null;
        }
        node.Parent = this.open;
        this.open.Children.Add(node);
        this.open = node;
    }

    /// <summary>
    /// End tag: the base version closes the open element.
    /// </summary>
    public virtual void bl(ibo11n namespaceUri, ibo11n prefix, ibo11n tagName, bool flag) {
        if (this.open != this.document) {
            this.open = this.open.Parent;
        }
    }

    #endregion

    #region Navigation

    /// <summary>
    /// Moves to path (see the class notes). Errors: 207 when a step cannot be followed, 209 when
    /// an absolute path does not start with the top element, 210 without a tree.
    /// </summary>
    public void j(ibo11n path) {
        int error;
        Node node = this.Find(ibo11n.a(path), out error);
        if (node == null) {
            throw new ibo11l(error);
        }
        this.current = node;
    }

    /// <summary>
    /// True when path leads to an element; the position does not change.
    /// </summary>
    public bool c(ibo11n path) {
        int error;
        return this.Find(ibo11n.a(path), out error) != null;
    }

    private Node Find(string path, out int error) {
        if (!this.buildDom) {
            throw new ibo11l(210);
        }
        error = 0;
        if (path == null) {
            path = "";
        }
        Node node = this.current;
        bool atTop = false;
        if (path.StartsWith("/", StringComparison.Ordinal)) {
            node = this.document;
            atTop = true;
        }
        foreach (string step in path.Split('/')) {
            if (step.Length == 0 || step == ".") {
                continue;
            }
            if (step == "..") {
                if (node.Parent != null) {
                    node = node.Parent;
                }
                atTop = false;
                continue;
            }
            string name = step;
            int index = 1;
            int bracket = step.IndexOf('[');
            if (bracket >= 0) {
                if (!step.EndsWith("]", StringComparison.Ordinal) ||
                    !int.TryParse(step.Substring(bracket + 1, step.Length - bracket - 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out index)) {
                    error = 207;
                    return null;
                }
                name = step.Substring(0, bracket);
            }
            Node next = null;
            if (name.Length == 0) {
                if (index >= 1 && index <= node.Children.Count) {
                    next = node.Children[index - 1];
                }
            }
            else {
                int seen = 0;
                foreach (Node child in node.Children) {
                    if (child.QualifiedName == name && ++seen == index) {
                        next = child;
                        break;
                    }
                }
            }
            if (next == null) {
                error = atTop && name.Length > 0 && node.Children.Count > 0 ? 209 : 207;
                return null;
            }
            node = next;
            atTop = false;
        }
        return node;
    }

    private Node Current() {
        if (!this.buildDom) {
            throw new ibo11l(210);
        }
        return this.current;
    }

    /// <summary>
    /// Text of the current element with entity references resolved (trimmed when e(true)).
    /// </summary>
    public ibo11n ab() {
        string text = Resolve(this.Current().Text.ToString());
        if (this.trimText) {
            text = text.Trim();
        }
        return ibo11n.a(text);
    }

    /// <summary>
    /// Number of children of the current element.
    /// </summary>
    public int ac() {
        return this.Current().Children.Count;
    }

    /// <summary>
    /// Name of the current element (with its prefix); empty at the document.
    /// </summary>
    public ibo11n ad() {
        return ibo11n.a(this.Current().QualifiedName);
    }

    /// <summary>
    /// Name of the parent of the current element; empty at the top.
    /// </summary>
    public ibo11n ae() {
        Node node = this.Current();
        return ibo11n.a(node.Parent == null ? "" : node.Parent.QualifiedName);
    }

    /// <summary>
    /// Prefix of the current element.
    /// </summary>
    public ibo11n af() {
        return ibo11n.a(this.Current().Prefix);
    }

    /// <summary>
    /// Namespace of the current element.
    /// </summary>
    public ibo11n w() {
        return ibo11n.a(this.Current().Namespace);
    }

    /// <summary>
    /// Path of the current element by names, e.g. "/OFX/SIGNONMSGSRSV1"; "/" at the document.
    /// </summary>
    public ibo11n ah() {
        Node node = this.Current();
        if (node == this.document) {
            return ibo11n.a("/");
        }
        StringBuilder path = new StringBuilder();
        for (; node != null && node != this.document; node = node.Parent) {
            path.Insert(0, "/" + node.QualifiedName);
        }
        return ibo11n.a(path.ToString());
    }

    /// <summary>
    /// Number of elements from the top down to the current one.
    /// </summary>
    public int v() {
        return this.ElementStack().Count;
    }

    /// <summary>
    /// Name of the element at index (1 is the top) on the way to the current one.
    /// </summary>
    public ibo11n d(int index) {
        List<Node> stack = this.ElementStack();
        if (index < 1 || index > stack.Count) {
            throw new ibo11bp(202, ibo11n.a("Element index out of range."));
        }
        return ibo11n.a(stack[index - 1].QualifiedName);
    }

    /// <summary>
    /// Number of namespace declarations in scope at the current element.
    /// </summary>
    public int x() {
        return this.NamespaceStack().Count;
    }

    /// <summary>
    /// Namespace of the declaration at index (1-based, outermost first).
    /// </summary>
    public ibo11n e(int index) {
        List<KeyValuePair<string, string>> stack = this.NamespaceStack();
        if (index < 1 || index > stack.Count) {
            throw new ibo11bp(202, ibo11n.a("Namespace index out of range."));
        }
        return ibo11n.a(stack[index - 1].Value);
    }

    /// <summary>
    /// Prefix of the declaration at index (1-based, outermost first); empty for a default one.
    /// </summary>
    public ibo11n c(int index) {
        List<KeyValuePair<string, string>> stack = this.NamespaceStack();
        if (index < 1 || index > stack.Count) {
            throw new ibo11bp(202, ibo11n.a("Namespace index out of range."));
        }
        return ibo11n.a(stack[index - 1].Key);
    }

    private List<Node> ElementStack() {
        List<Node> stack = new List<Node>();
        for (Node node = this.Current(); node != null && node != this.document; node = node.Parent) {
            stack.Insert(0, node);
        }
        return stack;
    }

    private List<KeyValuePair<string, string>> NamespaceStack() {
        List<KeyValuePair<string, string>> stack = new List<KeyValuePair<string, string>>();
        foreach (Node node in this.ElementStack()) {
            foreach (KeyValuePair<string, string> attribute in node.Attributes) {
                if (attribute.Key == "xmlns") {
                    stack.Add(new KeyValuePair<string, string>("", attribute.Value));
                }
                else if (attribute.Key.StartsWith("xmlns:", StringComparison.Ordinal)) {
                    stack.Add(new KeyValuePair<string, string>(attribute.Key.Substring(6), attribute.Value));
                }
            }
        }
        return stack;
    }

    /// <summary>
    /// Resolves the five predefined entity references and numeric character references. Anything
    /// else after "&amp;" (an SGML file may hold a bare "&amp;") is kept as written.
    /// </summary>
    private static string Resolve(string text) {
        if (text.IndexOf('&') < 0) {
            return text;
        }
        StringBuilder result = new StringBuilder(text.Length);
        int position = 0;
        while (position < text.Length) {
            char ch = text[position];
            if (ch == '&') {
                int end = text.IndexOf(';', position + 1);
                if (end > position + 1 && end - position <= 10) {
                    string reference = text.Substring(position + 1, end - position - 1);
                    string replacement = null;
                    switch (reference) {
                        case "amp": replacement = "&"; break;
                        case "lt": replacement = "<"; break;
                        case "gt": replacement = ">"; break;
                        case "quot": replacement = "\""; break;
                        case "apos": replacement = "'"; break;
                        default:
                            int code;
                            if (reference.StartsWith("#x", StringComparison.OrdinalIgnoreCase) &&
                                int.TryParse(reference.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code) && code >= 0 && code <= 0x10FFFF) {
                                replacement = char.ConvertFromUtf32(code);
                            }
                            else if (reference.StartsWith("#", StringComparison.Ordinal) &&
                                int.TryParse(reference.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out code) && code >= 0 && code <= 0x10FFFF) {
                                replacement = char.ConvertFromUtf32(code);
                            }
                            break;
                    }
                    if (replacement != null) {
                        result.Append(replacement);
                        position = end + 1;
                        continue;
                    }
                }
            }
            result.Append(ch);
            position++;
        }
        return result.ToString();
    }

    #endregion

    #region Settings and disposal

    /// <summary>
    /// Config: "Name=Value" or "Name"; handled by bc.
    /// </summary>
    public ibo11n aw(ibo11n setting) {
        return this.bc(new ibo11aw(setting));
    }

    /// <summary>
    /// The parser has no settings of its own: a query answers empty, and a value is refused with
    /// error 202.
    /// </summary>
    protected internal virtual ibo11n bc(ibo11aw setting) {
        if (setting.a()) {
            return ibo11n.d;
        }
        throw new ibo11bp(202, ibo11n.a("Unknown configuration setting: " + ibo11n.a(setting.d()) + "."));
    }

    /// <summary>
    /// Releases the document.
    /// </summary>
    public virtual void Dispose() {
        this.ResetState();
    }

    #endregion
}
}
