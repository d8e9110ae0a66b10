/*
 * Implements three helpers built on ibo11an. ibo11c keeps one ibo11n value and resets before each
 * change. ibo11ca is a character-level filter: after a start tag whose name is not in its known
 * list, it closes that tag as soon as another tag is written. ibo11b1 turns an ibo11an node tree
 * into tag markup, either through a target writer or into an ibo11g buffer. Both ibo11b1 forms
 * walk the tree by moving node into child i with a("[i]") and back out with j(".."), so node ends
 * where it started.
 */
namespace nsoftware.core
{
	internal class ibo11c : ibo11an
	{
		ibo11cr parentReader = null;
		j2cs.ibo11n current = j2cs.ibo11n.d;

		public ibo11c(object parent, object context): base(parent, context)
		{
			if (parent is ibo11cr) {
				parentReader = (ibo11cr) parent;
			}
		}

		public j2cs.ibo11n a()
		{
			j2cs.ibo11n result;
			result = current;
			return result;
		}

		/// <summary>
		/// bj() runs before the new value is stored, so the reset, which ends in d(true), cannot
		/// undo the assignment; h then receives the stored value.
		/// </summary>
		public void a(j2cs.ibo11n value)
		{
			bj();
			current = value;
			h(current);
		}

		public override void bj()
		{
			base.bj();
			d(true);
		}
	}

	internal class ibo11ca : ibo11an
	{
		/// <summary>
		/// 0 passes characters through. 1 means an unlisted tag is open and the filter waits for
		/// the next '&lt;'. 2 means the text after that '&lt;' is buffered until '&gt;'.
		/// </summary>
		int state = 0;

		/// <summary>
		/// The list starts as a single space and each name is searched as " name ", so a name never
		/// matches part of a longer one.
		/// </summary>
		ibo11g knownTags = new ibo11g();

		j2cs.ibo11m buffer = new j2cs.ibo11m();

		j2cs.ibo11n currentTag = j2cs.ibo11n.d;

		public ibo11ca(object parent, object context): base(parent, context)
		{
			knownTags.a(j2cs.ibo11n.a(" "));
		}

		/// <summary>
		/// A negative result from knownTags.b counts as not found, so registering the same tag
		/// twice adds it only once.
		/// </summary>
		public void b(j2cs.ibo11n tag)
		{
			ibo11g entry = new ibo11g();
			entry.a(j2cs.ibo11n.a(" "));
			entry.e(tag);
			entry.e(j2cs.ibo11n.a(" "));
			if (knownTags.b(entry.c()) < 0) {
				knownTags.e(entry.b(1));
			}
		}

		public j2cs.ibo11n a()
		{
			j2cs.ibo11n result;
			result = knownTags.c();
			return result;
		}

		protected internal override void bi(char ch)
		{
			switch (state) {
				case 0:
					base.bi(ch);
					break;
				case 1:
					if (ch == '<') {
						state = 2;
					}
					base.bi(ch);
					break;
				case 2:
					if (ch == '>') {
						// Example: currentTag is "br" and the text "<p>" follows. The '<' is
						// written in state 1, and "p" is buffered. At '>', "p" fails the test
						// against "/br", so "/br><" and then "p>" are emitted, giving "</br><p>".
						if (!buffer.b().c(j2cs.ibo11n.a(j2cs.ibo11n.a(j2cs.ibo11n.a("/"), currentTag)))) {
							EmitChars(j2cs.ibo11n.a(j2cs.ibo11n.a(j2cs.ibo11n.a("/"), currentTag), j2cs.ibo11n.a("><")));
						}
						EmitChars(j2cs.ibo11n.a(buffer.b(), j2cs.ibo11n.a(">")));
						// The buffer is emptied, but the state stays 2 until bl resets it.
						buffer.b(0);
					}
					else {
						buffer.a(ch);
					}
					break;
			}
		}

		private void EmitChars(j2cs.ibo11n text)
		{
			int index;
			index = 0;
			for (index = 0; index < text.b(); index++) {
				base.bi(text.b(index));
			}
		}

		/// <summary>
		/// state and currentTag are cleared before the base reset, so no close tag is inserted
		/// across a reset.
		/// </summary>
		public override void bj()
		{
			state = 0;
			currentTag = j2cs.ibo11n.d;
			base.bj();
		}

		public override void bk(j2cs.ibo11n namespaceUri, j2cs.ibo11n prefix, j2cs.ibo11n tagName, bool flag)
		{
			ibo11g entry;
			// A tag is tracked only from state 0, so while one unlisted tag is pending a nested
			// start tag does not replace currentTag.
			if (state == 0) {
				entry = new ibo11g();
				entry.a(j2cs.ibo11n.a(" "));
				entry.e(tagName);
				entry.e(j2cs.ibo11n.a(" "));
				if (knownTags.b(entry.c()) == -1) {
					state = 1;
					currentTag = tagName;
				}
			}
			base.bk(namespaceUri, prefix, tagName, flag);
		}

		public override void bl(j2cs.ibo11n namespaceUri, j2cs.ibo11n prefix, j2cs.ibo11n tagName, bool flag)
		{
			// Only state 2 is cleared here. An end tag that arrives in state 1 leaves the filter
			// waiting for the next '<'.
			if (state == 2) {
				state = 0;
				currentTag = j2cs.ibo11n.d;
			}
			base.bl(namespaceUri, prefix, tagName, flag);
		}
	}

	internal class ibo11b1
	{
		private ibo11an target;

		public ibo11b1()
		{
		}

		public void c(ibo11an writer)
		{
			target = writer;
			target.y();
			target.e(true);
			target.d(true);
		}

		public void a(ibo11an node, j2cs.ibo11n names, j2cs.ibo11n tag)
		{
			ibo11g nameList = new ibo11g();
			int index = 0;
			nameList.a(names);
			// Child indices run from 1 to ac(). A matching child is written under the caller's
			// tag, not under its own name.
			for (index = 1; index <= node.ac(); index++) {
				a(node, index);
				if (nameList.d(node.ad())) {
					this.a(node, tag);
				}
				node.j(j2cs.ibo11n.a(".."));
			}
		}

		public void b(ibo11an node)
		{
			b(node, 1);
		}

		/// <summary>
		/// start is 1-based, like the indices passed to a(node, index).
		/// </summary>
		public void b(ibo11an node, int start)
		{
			for (int index = start; index <= node.ac(); index++) {
				a(node, index);
				this.a(node, node.ad());
				node.j(j2cs.ibo11n.a(".."));
			}
		}

		/// <summary>
		/// The node's own text comes before its children, and each child is written recursively
		/// under its ad() name.
		/// </summary>
		public void a(ibo11an node, j2cs.ibo11n tag)
		{
			this.a(tag);
			target.k(node.ab());
			for (int index = 1; index <= node.ac(); index++) {
				a(node, index);
				this.a(node, node.ad());
				node.j(j2cs.ibo11n.a(".."));
			}
			b(tag);
		}

		public void a(j2cs.ibo11n tag)
		{
			target.k(j2cs.ibo11n.a("<"));
			target.k(tag);
			target.k(j2cs.ibo11n.a(">"));
		}

		public void b(j2cs.ibo11n tag)
		{
			target.k(j2cs.ibo11n.a("</"));
			target.k(tag);
			target.k(j2cs.ibo11n.a(">"));
		}

		/// <summary>
		/// Example: index 3 produces the step "[3]".
		/// </summary>
		public static void a(ibo11an node, int index)
		{
			ibo11g path = new ibo11g();
			path.a(j2cs.ibo11n.a("["));
			path.c(index);
			path.e(j2cs.ibo11n.a("]"));
			node.j(path.c());
		}

		/// <summary>
		/// An empty node gets a self-closing tag such as "&lt;tag/&gt;" and no end tag. Otherwise
		/// the output is the open tag, the text, the children, then "&lt;/tag&gt;".
		/// </summary>
		public static void a(ibo11an node, j2cs.ibo11n tag, ibo11g output)
		{
			int index = 0;
			a(tag, a(node), output);
			output.e(node.ab());
			for (index = 1; index <= node.ac(); index++) {
				a(node, index);
				a(node, node.ad(), output);
				node.j(j2cs.ibo11n.a(".."));
			}
			if (!a(node)) {
				a(tag, output);
			}
		}

		/// <summary>
		/// A node is empty only when it has no children and its ab() text has length 0.
		/// </summary>
		public static bool a(ibo11an node)
		{
			bool isEmpty;
			if (node.ac() > 0) {
				isEmpty = false;
			}
			else if (node.ab().b() > 0) {
				isEmpty = false;
			}
			else {
				isEmpty = true;
			}
			return isEmpty;
		}

		public static void a(j2cs.ibo11n tag, bool selfClosing, ibo11g output)
		{
			output.e(j2cs.ibo11n.a("<"));
			output.e(tag);
			if (selfClosing) {
				output.e(j2cs.ibo11n.a("/"));
			}
			output.e(j2cs.ibo11n.a(">"));
		}

		public static void a(j2cs.ibo11n tag, ibo11g output)
		{
			output.e(j2cs.ibo11n.a("</"));
			output.e(tag);
			output.e(j2cs.ibo11n.a(">"));
		}
	}
}
