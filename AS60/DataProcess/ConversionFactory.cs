/*
 * Picks and creates the converter for a machine type. CreateSingle returns an AS60ConversionData
 * and CreateMultiple returns a ConversionList, each as a new instance per call, so callers share
 * nothing. Several machine types map to the same class. A type missing from a switch gets that
 * method's base class instead of an error.
 */
namespace Drameza.ELVERIX.AS60.DataProcess
{
	/// <summary>
	/// 内容 :   変換インスタンス
	/// </summary>
    public class ConversionFactory
    {
        /// <summary>
        /// 指定したクラスのインスタンスを生成して返す。
        /// </summary>
        /// <param name="machine">機種</param>
        /// <returns>指定したクラスのインスタンス</returns>
        public static AS60ConversionData CreateSingle( MachineType machine )
        {
            // NL2X, VM53A, VM53PA1 and NA28 each get their own converter. Any other value reaches
            // the default branch, including every type handled by CreateMultiple.
            switch (machine)
            {
                case MachineType.NL2X:
                    return new NL20Conversion();

                // NL21PA1 and NL22PA1 share one converter class, so a change to NL21PA1Conversion
                // affects both models.
                case MachineType.NL21PA1:
                case MachineType.NL22PA1:
                    return new NL21PA1Conversion();

				///////////////////////////////////////////////////////////////////////
				// Ver4.5.0
				case MachineType.VM53A:
					return new VM53AConversion();

				///////////////////////////////////////////////////////////////////////
				// Ver4.6.0
				case MachineType.VM53PA1:
					return new VM53PA1Conversion();

				case MachineType.NA28:
					return new NA28Conversion();

				default:
					return new AS60ConversionData();
            }
        }

		/// <summary>
		/// 指定したクラスのインスタンスを生成して返す。
		/// </summary>
		/// <param name="machine">機種</param>
		/// <returns>指定したクラスのインスタンス</returns>
		public static ConversionList CreateMultiple(MachineType machine)
        {
			// This switch is independent of the one in CreateSingle. A type listed only there,
			// such as NL2X, gets a plain ConversionList here.
			switch (machine)
			{
				//////////////////////////////////////////////////////////////////////////////////////////////////
				case MachineType.NL42:
				case MachineType.NL42A:
				case MachineType.NL52:
				case MachineType.NL52A:
				case MachineType.TYPE1010: 
					return new NL42Conversion();


				case MachineType.DA40Viewer:
					return new DA40ViewerConversion();

				//////////////////////////////////////////////////////////////////////////////////////////////////
				// 1.16 2006.08.23 ユーザーインフォメーションコード変更要求
				// 2011/06/02 Ver1.0.1.4 AS-57,NL-62対応
				case MachineType.NL62:
				case MachineType.NL62A:
					return new NL62Conversion();

				case MachineType.SXA1RT:
					return new SXA1RTConversion();

                case MachineType.VM55:
                    return new VM55Conversion();


				///////////////////////////////////////////////////////////////////////
				// Ver4.2
				case MachineType.NX42RT:
					return new NX42RTConversion();
				
				case MachineType.NX62RT:
					return new NX62RTConversion();


                ///////////////////////////////////////////////////////////////////////
                // Ver4.3
                // 2016/04/14 DA-40 Added SLB
                case MachineType.NL43:
				// NL43, NL53 and NL63 are all converted by NL43Conversion.
				case MachineType.NL53:
                case MachineType.NL63:
                    return new NL43Conversion();

                case MachineType.NX43RT:
					return new NX43RTConversion();
				
				case MachineType.NX63RT:
					return new NX63RTConversion();

				case MachineType.VM57:
					return new VM57Conversion();

				/////////////////////////////////////////////////////////////////////////////////////////////////
				// 2019/03/13 add DA-45R
				case MachineType.VX55RT:
					return new VX55RTConversion();
				case MachineType.VX57RT:
					return new VX57RTConversion();

				// An unlisted type gets a base ConversionList instead of an exception. A new model
				// therefore needs its own case here to get specific handling.
				default:
					return new ConversionList();
			}
		}
    }
}
