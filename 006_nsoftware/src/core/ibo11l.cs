/*
 * Turns XML and XPath parser error codes into message objects, built on the first bm call and kept
 * in dj.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class ibo11l : ibo11bp {

	internal ibo11l(int code) : base(code, null) {
	}

	override public ibo11n bm() {
		// While dj is set, the stored message is returned without checking the code again.
		if (dj == null) {
			switch(di) {
				case 10201:
					dj = ibo11n.a("Unbalanced element tag.");
					// Code 10201 is rewritten to 201 once its message is chosen.
					di=201;
					break;
				case 202:
					dj = ibo11n.a("Unknown element prefix (can't find namespace).");
					break;
				case 203:
					dj = ibo11n.a("Unknown attribute prefix (can't find namespace).");
					break;
				case 204:
					dj = ibo11n.a("Invalid XML markup.");
					break;
				case 205:
					dj = ibo11n.a("Invalid end state for parser..");
					break;
				case 206:
					dj = ibo11n.a("Document contains unbalanced elements.");
					break;
				case 207:
					dj = ibo11n.a("Invalid XPath.");
					break;
				case 208:
					dj = ibo11n.a("No such child.");
					break;
				case 209:
					dj = ibo11n.a("Top element does not match start of path.");
					break;
				case 210:
					dj = ibo11n.a("DOM tree unavailable (set BuildDOM to true and reparse).");
					break;
				default:
					// Other codes defer to the base bm; its result is ignored and dj is returned.
					base.bm();
					break;
			}
		}
		return dj;
	}
}
} // end of namespace
