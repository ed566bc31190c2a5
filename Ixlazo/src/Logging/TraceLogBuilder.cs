/*
 * Collects key=[value] pairs into separate input and output lists and renders them as
 * (input)=>(output); for example, AppendInput("Type", "X"), then AppendOutput("A", 1) and
 * AppendOutput("B", 2), give "(Type=[X])=>(A=[1], B=[2])".
 */
using System.Text;

namespace Ixlazo.Logging{

  /// <summary>
  /// TraceLog 用のメッセージを組み立てます
  /// </summary>
  public class TraceLogBuilder
  {
    private const string MessageFormat = "{0}=[{1}]";
	   	private const string Delimiter = ", ";

    private StringBuilder _inputMessage = new StringBuilder();
    private StringBuilder _outputMessage = new StringBuilder();

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    public TraceLogBuilder()
    {
    }

    /// <summary>
    /// INPUT欄にメッセージを追記します
    /// </summary>
    /// <param name="key">キー</param>
    /// <param name="value">値</param>
    public void AppendInput(string key, object value)
    {
		    	// The delimiter goes in front of every pair except the first, so no trailing comma
		    	// is left.
		    	if (_inputMessage.Length != 0)
		    	{
			    	_inputMessage.Append(Delimiter);
		    	}
			    // A null value formats as empty brackets, as in "Key=[]".
			    _inputMessage.AppendFormat(MessageFormat, key, value);
    }
    /// <summary>
    /// OUTPUT欄にメッセージを追記します
    /// </summary>
    /// <param name="key">キー</param>
    /// <param name="value">値</param>
    public void AppendOutput(string key, object value)
    {
		    	if (_outputMessage.Length != 0)
		    	{
			    	_outputMessage.Append(Delimiter);
		    	}
			    _outputMessage.AppendFormat(MessageFormat, key, value);
    }
    /// <summary>
    /// メッセージを組み立てます
    /// </summary>
    /// <returns>メッセージの組み立て結果</returns>
    public override string ToString()
    {
      // Builds a fresh string on each call and leaves both buffers untouched, so it can be called
      // again after more appends.
      StringBuilder result = new StringBuilder();
      result.Append("(");
      result.Append(_inputMessage);
      result.Append(")=>(");
      result.Append(_outputMessage);
      result.Append(")");
      return result.ToString();
    }
  }
}
