namespace NORDATRO
{
    /// <summary>
    /// 状態管理のクラス
    /// </summary>
    public class StateMgr
    {
        /// <summary>
        /// 状態を保持する変数
        /// </summary>
        private int _state;

        /// <summary>
        /// 状態を保持する変数のプロパティ
        /// </summary>
        public int IntData
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 状態を保持する変数のビット配列のプロパティ
        /// </summary>
        public bool[] BitData
        {
            // Only the low 16 bits are reported; any flag set at bit 16 or above stays in IntData
            // but never appears in this array. A fresh array is built on each read, so changing it
            // does not change the state.
            get {			// bitの情報をリターン
				bool[] bits = new bool[16] ;
				int	i,mask;
				for(i = 0; i < 16; i++)
				{
                    // Example: for _state = 5 (binary 101), bits[0] and bits[2] are true and all
                    // other entries are false.
                    mask = (1<<i);
					if((_state & mask) != 0)
                    {
                        bits[i] = true;
                    }
				}
				return(bits);
			}
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StateMgr()
        {
            this._state = 0;
        }

        /// <summary>
        /// 特定ビットをONにする
        /// </summary>
        /// <param name="onState"></param>
        public void BitON(int onState)
        {
            // onState is a mask, not a bit index, so several flags can be set in one call. Passing
            // 0 leaves the state as it was.
            _state |= onState;
        }

        /// <summary>
        /// 特定ビットをOFFにする
        /// </summary>
        /// <param name="offState"></param>
        public void BitOFF(int offState)
        {
            // ステータスのビットを下す
			_state &= (~offState);
        }

        /// <summary>
        /// ビットがONかどうか
        /// </summary>
        /// <param name="chkState"></param>
        /// <returns></returns>
        public bool BitONCheck(int chkState)
        {
			// True when any bit of the mask is on, not only when all of them are on.
			return( (_state & chkState) != 0 );
        }

        /// <summary>
        /// ビットがOFFかどうか
        /// </summary>
        /// <param name="chkState"></param>
        /// <returns></returns>
        public bool BitOFFCheck(int chkState)
        {
            // True only when every bit of the mask is off, so for a mask with several bits this is
            // not the opposite of BitONCheck. For a mask of 0 both BitOFFCheck and BitONCheck
            // return their default, true and false.
            return ((_state & chkState) == 0);
        }

    }//end of class : StateMgr
}
