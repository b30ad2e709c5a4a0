namespace DraveLio.Interfaces.V1.UsbCom
{
  /// <summary>
  /// The application's progress bar: the progress bar model plus a setter for the current value
  /// used by the transfers that count their own steps.
  /// </summary>
  public interface IProgressBar : IProgressBarModel
  {
    void SetProgressBarCurrentValue(int currentValue);
  }
}
