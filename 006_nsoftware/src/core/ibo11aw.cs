namespace nsoftware.core {
using System;
using nsoftware.core.j2cs;
/// <summary>
/// One configuration setting as given to Config: "Name=Value" sets a value, "Name" alone asks for
/// the current one. Spaces around the name are ignored; the value is kept as written.
/// </summary>
internal class ibo11aw {
    private string name;
    private string value;
    private bool query;
    public ibo11aw(ibo11n setting) {
        string text = ibo11n.a(setting);
        if (text == null) {
            text = "";
        }
        int equals = text.IndexOf('=');
        if (equals < 0) {
            this.name = text.Trim();
            this.value = "";
            this.query = true;
        }
        else {
            this.name = text.Substring(0, equals).Trim();
            this.value = text.Substring(equals + 1);
            this.query = false;
        }
    }
    /// <summary>
    /// True when the setting has the given name (compared without regard to case).
    /// </summary>
    public bool a(ibo11n settingName) {
        return string.Equals(this.name, ibo11n.a(settingName), StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// True when the current value is asked for (no "=" in the setting).
    /// </summary>
    public bool a() {
        return this.query;
    }
    /// <summary>
    /// The value as text.
    /// </summary>
    public ibo11n c() {
        return ibo11n.a(this.value);
    }
    /// <summary>
    /// The value as a whole number; a value that is not a number is error 202.
    /// </summary>
    public int b() {
        int number;
        if (!int.TryParse(this.value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number)) {
            throw new ibo11bp(202, ibo11n.a("Invalid value for " + this.name + "."));
        }
        return number;
    }
    /// <summary>
    /// The setting's name as given.
    /// </summary>
    public ibo11n d() {
        return ibo11n.a(this.name);
    }
}
}
