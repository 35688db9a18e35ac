using System.Collections.Generic;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// DataKindKeyにおける比較手法定義（Dictionary用）
    /// </summary>
    public class DataKindMatch: IEqualityComparer<DataKindKey>
    {
        /// <summary>
        /// 等価比較関数
        /// </summary>
        /// <param name="lhs">左オペランド</param>
        /// <param name="rhs">右オペランド</param>
        /// <returns>true:等価　false:等価でない</returns>
        public bool Equals(DataKindKey lhs, DataKindKey rhs)
        {
            // This must agree with GetHashCode, so equal pairs always hash alike. Both fields take
            // part.
            return		(lhs._kind == rhs._kind)
					&&	(lhs._addition == rhs._addition);
        }

        /// <summary>
        /// ハッシュ値を返す
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>ハッシュ値</returns>
        public int GetHashCode(DataKindKey key)
		{
			// For example, kind 2 and addition 5 give 2053. Pairs hash apart while addition stays
			// in 0 to 1023; collisions only cost speed, because Equals decides.
			return ((int)(key._kind)*1024) + (int)(key._addition);
		}
    }
}
