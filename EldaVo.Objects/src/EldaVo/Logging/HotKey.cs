/*
 * Represents a keyboard shortcut as a pair of Windows Forms Keys values, a main key and a
 * modifier, plus a global flag. Instances can be built from enum values, raw integer codes, a
 * letter or function-key name, or a "modifier|key" string read back through SaveString. Equality
 * and hashing look only at key and modifier, so two hotkeys that differ only in IsGlobal compare
 * equal. ToString turns the pair into display text through the private KeyDisplayName helper,
 * which is used for both the key and the modifier so that digits, punctuation and modifier keys
 * show as characters or short labels.
 */
using System;
using System.Windows.Forms;

namespace EldaVo.Logging
{
    /// <summary>
    /// Serializable so instances can sit inside serializable containers, such as the property set
    /// of LogFieldDefinition, which stores its hotkey there.
    /// </summary>
    [Serializable]
  public class HotKey
  {
    /// <summary>
    /// Main key; Keys.None (0) when unset.
    /// </summary>
    private System.Windows.Forms.Keys key;
    /// <summary>
    /// Modifier such as Keys.Control; HasModifier tests it against Keys.None.
    /// </summary>
    private System.Windows.Forms.Keys modifier;
    /// <summary>
    /// Set to true by every constructor except the save-string one, which leaves it at the default
    /// false.
    /// </summary>
    private bool isGlobal;

    #region Properties

    /// <summary>
    /// Builds a new instance on every read, so compare against it with == or Equals, which match by
    /// value, not by reference.
    /// </summary>
    public static EldaVo.Logging.HotKey Empty
    {
      get
      {
        return new HotKey(System.Windows.Forms.Keys.None, System.Windows.Forms.Keys.None);
      }
    }

    #endregion

    #region Constructors

    public HotKey(System.Windows.Forms.Keys modifier, System.Windows.Forms.Keys key)
    {
      this.modifier = modifier;
      this.key = key;
      this.isGlobal = true;
    }

    /// <summary>
    /// Casts the integers straight to Keys with no range check; for example (131072, 65) gives
    /// Control with A.
    /// </summary>
    public HotKey(int modifier, int key)
    {
      this.modifier = (Keys)(modifier);
      this.key = (Keys)(key);
      this.isGlobal = true;
    }

    public HotKey(System.Windows.Forms.Keys modifier, int key)
    {
      this.modifier = modifier;
      this.key = (Keys)(key);
      this.isGlobal = true;
    }

    /// <summary>
    /// Accepts a single letter in either case, or F1 through F12. The switch has no default, so any
    /// other string, null included, leaves key at Keys.None while the modifier is still set.
    /// </summary>
    public HotKey(System.Windows.Forms.Keys modifier, string key)
    {
      this.modifier = modifier;
      this.isGlobal = true;

      switch (key)
      {
        case "a":
          this.key = System.Windows.Forms.Keys.A;
          break;
        case "A":
          this.key = System.Windows.Forms.Keys.A;
          break;
        case "b":
          this.key = System.Windows.Forms.Keys.B;
          break;
        case "B":
          this.key = System.Windows.Forms.Keys.B;
          break;
        case "c":
          this.key = System.Windows.Forms.Keys.C;
          break;
        case "C":
          this.key = System.Windows.Forms.Keys.C;
          break;
        case "d":
          this.key = System.Windows.Forms.Keys.D;
          break;
        case "D":
          this.key = System.Windows.Forms.Keys.D;
          break;
        case "e":
          this.key = System.Windows.Forms.Keys.E;
          break;
        case "E":
          this.key = System.Windows.Forms.Keys.E;
          break;
        case "f":
          this.key = System.Windows.Forms.Keys.F;
          break;
        case "F":
          this.key = System.Windows.Forms.Keys.F;
          break;
        case "g":
          this.key = System.Windows.Forms.Keys.G;
          break;
        case "G":
          this.key = System.Windows.Forms.Keys.G;
          break;
        case "h":
          this.key = System.Windows.Forms.Keys.H;
          break;
        case "H":
          this.key = System.Windows.Forms.Keys.H;
          break;
        case "i":
          this.key = System.Windows.Forms.Keys.I;
          break;
        case "I":
          this.key = System.Windows.Forms.Keys.I;
          break;
        case "j":
          this.key = System.Windows.Forms.Keys.J;
          break;
        case "J":
          this.key = System.Windows.Forms.Keys.J;
          break;
        case "k":
          this.key = System.Windows.Forms.Keys.K;
          break;
        case "K":
          this.key = System.Windows.Forms.Keys.K;
          break;
        case "l":
          this.key = System.Windows.Forms.Keys.L;
          break;
        case "L":
          this.key = System.Windows.Forms.Keys.L;
          break;
        case "m":
          this.key = System.Windows.Forms.Keys.M;
          break;
        case "M":
          this.key = System.Windows.Forms.Keys.M;
          break;
        case "n":
          this.key = System.Windows.Forms.Keys.N;
          break;
        case "N":
          this.key = System.Windows.Forms.Keys.N;
          break;
        case "o":
          this.key = System.Windows.Forms.Keys.O;
          break;
        case "O":
          this.key = System.Windows.Forms.Keys.O;
          break;
        case "p":
          this.key = System.Windows.Forms.Keys.P;
          break;
        case "P":
          this.key = System.Windows.Forms.Keys.P;
          break;
        case "q":
          this.key = System.Windows.Forms.Keys.Q;
          break;
        case "Q":
          this.key = System.Windows.Forms.Keys.Q;
          break;
        case "r":
          this.key = System.Windows.Forms.Keys.R;
          break;
        case "R":
          this.key = System.Windows.Forms.Keys.R;
          break;
        case "s":
          this.key = System.Windows.Forms.Keys.S;
          break;
        case "S":
          this.key = System.Windows.Forms.Keys.S;
          break;
        case "t":
          this.key = System.Windows.Forms.Keys.T;
          break;
        case "T":
          this.key = System.Windows.Forms.Keys.T;
          break;
        case "u":
          this.key = System.Windows.Forms.Keys.U;
          break;
        case "U":
          this.key = System.Windows.Forms.Keys.U;
          break;
        case "v":
          this.key = System.Windows.Forms.Keys.V;
          break;
        case "V":
          this.key = System.Windows.Forms.Keys.V;
          break;
        case "w":
          this.key = System.Windows.Forms.Keys.W;
          break;
        case "W":
          this.key = System.Windows.Forms.Keys.W;
          break;
        case "x":
          this.key = System.Windows.Forms.Keys.X;
          break;
        case "X":
          this.key = System.Windows.Forms.Keys.X;
          break;
        case "y":
          this.key = System.Windows.Forms.Keys.Y;
          break;
        case "Y":
          this.key = System.Windows.Forms.Keys.Y;
          break;
        case "z":
          this.key = System.Windows.Forms.Keys.Z;
          break;
        case "Z":
          this.key = System.Windows.Forms.Keys.Z;
          break;
        case "F1":
          this.key = System.Windows.Forms.Keys.F1;
          break;
        case "F2":
          this.key = System.Windows.Forms.Keys.F2;
          break;
        case "F3":
          this.key = System.Windows.Forms.Keys.F3;
          break;
        case "F4":
          this.key = System.Windows.Forms.Keys.F4;
          break;
        case "F5":
          this.key = System.Windows.Forms.Keys.F5;
          break;
        case "F6":
          this.key = System.Windows.Forms.Keys.F6;
          break;
        case "F7":
          this.key = System.Windows.Forms.Keys.F7;
          break;
        case "F8":
          this.key = System.Windows.Forms.Keys.F8;
          break;
        case "F9":
          this.key = System.Windows.Forms.Keys.F9;
          break;
        case "F10":
          this.key = System.Windows.Forms.Keys.F10;
          break;
        case "F11":
          this.key = System.Windows.Forms.Keys.F11;
          break;
        case "F12":
          this.key = System.Windows.Forms.Keys.F12;
          break;
      }
    }

    /// <summary>
    /// All parsing happens in the SaveString setter; IsGlobal is not set here and stays false.
    /// </summary>
    public HotKey(string saveString)
    {
      this.SaveString = saveString;
    }

    #endregion

    #region Properties

    public System.Windows.Forms.Keys Key
    {
      get { return key; }
      set { key = value; }
    }

    public System.Windows.Forms.Keys Modifier
    {
      get { return modifier; }
      set { modifier = value; }
    }

    public string SaveString
    {
      // Writes the numeric modifier and key joined by a bar, e.g. Control with A gives
      // "131072|65"; the setter reads this form back.
      get { return ((int)modifier).ToString() + "|" + ((int)key).ToString(); }
      set
      {
        int modifierCode = 0; int keyCode = 0;
        // The value must not be null, since Split is called on it directly.
        string[] ss = value.Split('|');
        // With two parts, each is parsed as an integer; a part that fails to parse becomes 0, that
        // is Keys.None, because TryParse sets its output to zero on failure.
        if (ss.Length == 2)
        {
          int.TryParse(ss[0], out modifierCode);
          int.TryParse(ss[1], out keyCode);
          this.modifier = (Keys)modifierCode; this.key = (Keys)keyCode;
        }
        else if (ss.Length == 1)
        {
          // A single numeric part is a bare key code with no modifier, e.g. "65" gives Keys.A.
          if (int.TryParse(ss[0], out keyCode))
          {
            this.modifier = Keys.None; this.key = (Keys)keyCode;
          }
          else if (ss[0].Length == 1)
          {
            // A single non-numeric character is upper-cased and its character code is used as the
            // key, so "a" becomes 'A' = 65 = Keys.A.
            this.modifier = Keys.None; this.key = (Keys)char.ToUpperInvariant(Convert.ToChar(ss[0]));
          }
          else
          {
            // Any other single part, such as "F1" or an empty string, clears both values.
            this.modifier = Keys.None; this.key = Keys.None;
          }
        }
        else
        {
          // Three or more parts, e.g. "1|2|3", also clear both values.
          this.modifier = Keys.None; this.key = Keys.None;
        }
      }
    }

    public bool HasModifier
    {
      get { return modifier != System.Windows.Forms.Keys.None; }
    }

    public bool IsGlobal
    {
      get { return isGlobal; }
      set { isGlobal = value; }
    }

    #endregion

    #region Methods

    public override string ToString()
    {
      // Both unset gives an empty string, which is how Empty displays.
      if (this.Modifier == Keys.None && key == Keys.None)
      {
        return "";
      }
      else if (!HasModifier || this.Modifier == Keys.Alt ||
        key == Keys.ShiftKey ||
        key == Keys.ControlKey ||
        key == Keys.Oemtilde ||
        key == Keys.OemMinus ||
        key == Keys.Oemplus ||
        key == Keys.OemPipe ||
        key == Keys.OemOpenBrackets ||
        key == Keys.OemCloseBrackets ||
        key == Keys.OemSemicolon ||
        key == Keys.OemQuotes ||
        key == Keys.Oemcomma ||
        key == Keys.OemPeriod ||
        key == Keys.OemQuestion)
      {
        // Reached when there is no modifier, the modifier is exactly Alt, or the key is a modifier
        // or punctuation key. The modifier then only picks the shifted character, so Shift with
        // OemMinus shows "_" and Alt with A shows just "A".
        return KeyDisplayName(key, this.Modifier);
      }
      else
      {
        // Joins the modifier label and the key label, e.g. Control with A gives "CTRL - A". Shift
        // with F1 gives "Shift - F1", because KeyDisplayName does not match Keys.Shift and falls
        // back to the enum name.
        return string.Format("{0} - {1}", ModifierShortName, KeyDisplayName(key, Keys.None));
      }
    }

    /// <summary>
    /// The reference check covers the same instance and both sides null. One null side gives false;
    /// otherwise key and modifier must match, and IsGlobal is ignored.
    /// </summary>
    public static bool operator ==(HotKey hotKeyLHS, HotKey hotKeyRHS)
    {
      if (Object.ReferenceEquals(hotKeyLHS, hotKeyRHS))
      {
        return true;
      }
      // Casting to object makes these null tests compare references instead of calling this
      // operator again.
      if ((object)hotKeyLHS == null || (object)hotKeyRHS == null)
      {
        return false;
      }
      return hotKeyLHS.Key == hotKeyRHS.Key && hotKeyLHS.Modifier == hotKeyRHS.Modifier;
    }

    public static bool operator !=(HotKey hotKeyLHS, HotKey hotKeyRHS)
    {
      return !(hotKeyLHS == hotKeyRHS);
    }

    public override int GetHashCode()
    {
      // Combines the same two fields that Equals compares, so equal hotkeys hash alike; e.g. A
      // (65) with Control (131072) gives 65 + 29 * 131072.
      return this.key.GetHashCode() + 29 * this.modifier.GetHashCode();
    }

    /// <summary>
    /// obj as HotKey is null for null or non-HotKey arguments, and the operator and the null check
    /// turn that into false. For a HotKey argument the result is the same key-and-modifier match as
    /// ==.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (this == obj as HotKey)
      {
        return true;
      }
      HotKey hotKey = obj as HotKey;
      if (hotKey == null)
      {
        return false;
      }
      if (!Object.Equals(this.key, hotKey.key))
      {
        return false;
      }
      if (!Object.Equals(this.modifier, hotKey.modifier))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Control and ControlKey become "CTRL", Alt becomes "ALT" and ShiftKey "SHIFT". The top-row
    /// keys D0 to D9 become their digit and the OEM punctuation keys their character; any other key
    /// falls back to its enum name, such as "A" or "F5".
    /// </summary>
    private string KeyDisplayName(Keys inputKey, Keys modifier)
    {
      if ((inputKey == Keys.Control) || (inputKey == Keys.ControlKey))
      {
        return "CTRL";
      }

      if (inputKey == Keys.Alt)
      {
        return "ALT";
      }

      if (inputKey == Keys.ShiftKey)
      {
        return "SHIFT";
      }

      if (inputKey == Keys.D1)
      {
        return "1";
      }

      if (inputKey == Keys.D2)
      {
        return "2";
      }

      if (inputKey == Keys.D3)
      {
        return "3";
      }

      if (inputKey == Keys.D4)
      {
        return "4";
      }

      if (inputKey == Keys.D5)
      {
        return "5";
      }

      if (inputKey == Keys.D6)
      {
        return "6";
      }

      if (inputKey == Keys.D7)
      {
        return "7";
      }

      if (inputKey == Keys.D8)
      {
        return "8";
      }

      if (inputKey == Keys.D9)
      {
        return "9";
      }

      if (inputKey == Keys.D0)
      {
        return "0";
      }

      // For punctuation only a modifier of exactly Keys.Shift selects the shifted character, so
      // Oemtilde shows "~" with Shift and "`" with anything else.
      if (inputKey == Keys.Oemtilde)
      {
        return ((modifier == Keys.Shift) ? "~" : "`");
      }

      if (inputKey == Keys.OemMinus)
      {
        return ((modifier == Keys.Shift) ? "_" : "-");
      }

      if (inputKey == Keys.Oemplus)
      {
        return ((modifier == Keys.Shift) ? "+" : "=");
      }

      if (inputKey == Keys.OemPipe)
      {
        return ((modifier == Keys.Shift) ? "|" : @"\");
      }

      if (inputKey == Keys.OemOpenBrackets)
      {
        return ((modifier == Keys.Shift) ? "{" : "[");
      }

      if (inputKey == Keys.OemCloseBrackets)
      {
        return ((modifier == Keys.Shift) ? "}" : "]");
      }

      if (inputKey == Keys.OemSemicolon)
      {
        return ((modifier == Keys.Shift) ? ":" : ";");
      }

      if (inputKey == Keys.OemQuotes)
      {
        return ((modifier == Keys.Shift) ? "\"" : "'");
      }

      if (inputKey == Keys.Oemcomma)
      {
        return ((modifier == Keys.Shift) ? "<" : ",");
      }

      if (inputKey == Keys.OemPeriod)
      {
        return ((modifier == Keys.Shift) ? ">" : ".");
      }

      if (inputKey == Keys.OemQuestion)
      {
        return ((modifier == Keys.Shift) ? "?" : @"/");
      }

      return inputKey.ToString();
    }

    /// <summary>
    /// Passes Keys.None so the punctuation rules never apply to the modifier; Control gives "CTRL"
    /// and Alt gives "ALT".
    /// </summary>
    private string ModifierShortName
    {
      get
      {
        return KeyDisplayName(modifier, Keys.None);
      }
    }

    #endregion
  }
}
