/*
 * The library's exception type, which carries an alarm or message number in Code and extra text in
 * Info alongside the usual message. Each constructor chooses how the message is built from those
 * parts. Code stays 0 and Info stays null when a constructor does not set them.
 */
using System;

namespace Oblelor.McLibs
{
    /// <summary>
    /// 本ライブラリ共通の例外。Code にアラーム番号を持つ。
    /// </summary>
    [Serializable]
    public class OblelorException : Exception
    {
        /// <summary>アラーム番号（メッセージ番号）</summary>
        public int Code { get; private set; }

        /// <summary>付加情報（ファイル名・値など）</summary>
        public string Info { get; private set; }

        /// <summary>
        /// Code is 0 and Info is null.
        /// </summary>
        public OblelorException()
        {
        }

        public OblelorException(string message)
            : base(message)
        {
            // Info repeats the message. Code stays 0.
            Info = message;
        }

        /// <summary>info: 付加情報, code: アラーム番号</summary>
        public OblelorException(string info, int code)
            : base(info + " (" + code + ")")
        {
            // The message joins both parts. For example, info "a.par" with code 1203 gives "a.par
            // (1203)".
            Info = info;
            Code = code;
        }

        public OblelorException(int code)
            : base("Error (" + code + ")")
        {
            Code = code;
        }

        /// <summary>
        /// A null inner exception is allowed and gives the message " (code)" with an empty Info.
        /// </summary>
        public OblelorException(Exception inner, int code)
            : base((inner != null ? inner.Message : string.Empty) + " (" + code + ")", inner)
        {
            Info = inner != null ? inner.Message : string.Empty;
            Code = code;
        }

        public OblelorException(ResultCode code)
            : base(code.ToString())
        {
            // Code is the enum's integer value, and the message is the enum member's name.
            Code = (int)code;
        }

        /// <summary>info: 付加情報, message: 説明</summary>
        public OblelorException(string info, string message)
            : base(message + Environment.NewLine + info)
        {
            // The message puts message first and info on the next line. Code stays 0.
            Info = info;
        }

        public OblelorException(string message, Exception inner)
            : base(message, inner)
        {
            // Info repeats the message, and the inner exception is kept for the caller.
            Info = message;
        }
    }
}
