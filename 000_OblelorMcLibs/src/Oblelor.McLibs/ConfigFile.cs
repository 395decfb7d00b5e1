/*
 * A derived class only overrides the hooks. Load and Save handle the file, the encoding and the
 * line filtering. The get helpers turn a line's tokens into typed values and throw
 * InvalidValueException when a position is missing or does not parse. All Load overloads lead to
 * one private Load and all Save overloads to write, so changes to file handling belong there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 行単位の設定ファイル（"key = v1, v2, ..."）の基底クラス。
    /// Load: initialize() → 1行ごとに setParameter(トークン列) → finalize()。
    /// Save: storeParameters(writer) で書き出す。
    /// <para>
    /// 行の扱い: 区切り文字で分割し、連続した区切りから空トークンは作らない。
    /// ダブルクォートで囲んだ部分は区切り文字を含んでも1トークンとし、クォートは外す。
    /// トークンのない行と '#' で始まるコメント行は setParameter に渡さない。
    /// </para>
    /// </summary>
    public abstract class ConfigFile
    {
        /// <summary>既定の区切り文字 ('=', ',', 空白, タブ, CR, LF)</summary>
        protected static readonly char[] DefaultSeparators = OblelorStringToken.DefaultSeparators;

        /// <summary>
        /// 既定の文字コード（システムの既定。UTF-8 の場合は BOM を付けない）
        /// </summary>
        public static Encoding DefaultEncoding
        {
            // When the system default is UTF-8, each call returns a new encoder without a
            // byte-order mark, so saved files start directly with text; any other default is used
            // as it is.
            get { return Encoding.Default is UTF8Encoding ? new UTF8Encoding(false) : Encoding.Default; }
        }

        protected ConfigFile()
        {
        }

        #region 派生クラスで実装するメソッド
        /// <summary>読み込み前の初期化</summary>
        protected virtual void initialize()
        {
        }

        /// <summary>1行分のトークン（[0]がキー）を解釈する</summary>
        protected virtual void setParameter(List<string> args)
        {
        }

        /// <summary>全行を読み終えた後の処理</summary>
        protected virtual void finalize()
        {
        }

        /// <summary>設定値を書き出す</summary>
        protected virtual void storeParameters(StreamWriter writer)
        {
        }
        #endregion

        #region 読み込み
        public virtual void Load(string path)
        {
            Load(path, DefaultSeparators, DefaultEncoding, null);
        }

        public void Load(string path, char[] separators)
        {
            Load(path, separators, DefaultEncoding, null);
        }

        /// <summary>info には読み込んだ行がそのまま追加される</summary>
        public void Load(string path, char[] separators, List<string> info)
        {
            Load(path, separators, DefaultEncoding, info);
        }

        public void Load(string path, char[] separators, Encoding encoding)
        {
            Load(path, separators, encoding, null);
        }

        private void Load(string path, char[] separators, Encoding encoding, List<string> info)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path is empty.");
            }
            // A null or empty separator array means the defaults.
            if (separators == null || separators.Length == 0)
            {
                separators = DefaultSeparators;
            }

            // initialize runs before the file is opened, so if opening or a setParameter call
            // throws, the object is already reset and finalize is not reached.
            initialize();
            // The final true lets a byte-order mark in the file override the given encoding.
            using (StreamReader reader = new StreamReader(path, encoding ?? DefaultEncoding, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // info receives every raw line, comments and blank lines included, before any
                    // filtering.
                    if (info != null)
                    {
                        info.Add(line);
                    }
                    string trimmed = line.TrimStart();
                    // A '#' marks a comment only as the first non-blank character; a '#' later in
                    // a line goes on to Split.
                    if (trimmed.Length == 0 || trimmed[0] == '#')
                    {
                        continue;
                    }
                    List<string> args = Split(line, separators);
                    // A line that yields no tokens is skipped, so setParameter always gets at
                    // least the key at [0].
                    if (args.Count == 0)
                    {
                        continue;
                    }
                    setParameter(args);
                }
            }
            finalize();
        }

        /// <summary>
        /// 1行をトークンに分割する（OblelorStringToken.StrToken と同じ）。
        /// </summary>
        public static List<string> Split(string line, char[] separators)
        {
            return OblelorStringToken.StrToken(line, separators);
        }
        #endregion

        #region 書き込み
        public virtual void Save(string path)
        {
            write(path, DefaultEncoding);
        }

        /// <summary>拡張子 ext が付いていなければ付加して保存する</summary>
        public void Save(string path, string ext)
        {
            // Example: Save("a", "par") and Save("a", ".par") both write "a.par"; "a.PAR" is kept
            // as it is because the check ignores case.
            if (!string.IsNullOrEmpty(ext) && !FileUtil.CheckFileExtension(path, ext))
            {
                path += ext.StartsWith(".") ? ext : "." + ext;
            }
            write(path, DefaultEncoding);
        }

        public void Save(string path, Encoding encoding)
        {
            write(path, encoding);
        }

        private void write(string path, Encoding encoding)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path is empty.");
            }
            // The false argument overwrites an existing file. The writer is disposed when
            // storeParameters returns or throws, which flushes what was written.
            using (StreamWriter writer = new StreamWriter(path, false, encoding ?? DefaultEncoding))
            {
                storeParameters(writer);
            }
        }
        #endregion

        #region 値の取得
        private static string arg(List<string> args, int index)
        {
            // A missing position throws InvalidValueException with the key from [0] and the index,
            // e.g. "Too few parameters: Speed (index 2)".
            if (args == null || index < 0 || args.Count <= index)
            {
                string key = (args != null && args.Count > 0) ? args[0] : string.Empty;
                throw new InvalidValueException("Too few parameters: " + key + " (index " + index + ")");
            }
            return args[index];
        }

        protected string getString(List<string> args, int index)
        {
            string s = arg(args, index).Trim();
            // One pair of surrounding double quotes is removed after trimming, so ` "a b" ` gives
            // a b; a lone '"' is kept because two characters are needed.
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
            {
                s = s.Substring(1, s.Length - 2);
            }
            return s;
        }

        private delegate bool TryParse<T>(string s, IFormatProvider culture, out T v);

        /// <summary>現在のカルチャで、だめなら InvariantCulture で解釈する</summary>
        private T parse<T>(List<string> args, int index, TryParse<T> tryParse)
        {
            string s = getString(args, index);
            T v;
            // Trying the current culture first and the invariant one second lets "0.5" parse where
            // the decimal mark is a comma.
            if (tryParse(s, CultureInfo.CurrentCulture, out v) || tryParse(s, CultureInfo.InvariantCulture, out v))
            {
                return v;
            }
            throw new InvalidValueException(args[0] + "=" + s);
        }

        protected int getInteger(List<string> args, int index)
        {
            // Example: "12" gives 12, while "12.0" fails both cultures under NumberStyles.Integer
            // and throws as "Speed=12.0".
            return parse(args, index, (string s, IFormatProvider c, out int v) => int.TryParse(s, NumberStyles.Integer, c, out v));
        }

        protected double getDouble(List<string> args, int index)
        {
            return parse(args, index, (string s, IFormatProvider c, out double v) => double.TryParse(s, NumberStyles.Float, c, out v));
        }

        /// <summary>true/on/yes/enable/1 と false/off/no/disable/0 を受け付ける</summary>
        protected bool getBoolean(List<string> args, int index)
        {
            // OblelorBoolConversion.TryParse takes no culture, so the culture passed in by parse
            // has no effect here.
            return parse(args, index, (string s, IFormatProvider c, out bool v) => OblelorBoolConversion.TryParse(s, out v));
        }
        #endregion
    }
}
