/*
 * Pans a UITexture's visible window across its texture as the device tilts. Inital shows a centred
 * window of ShowWidthPercent by ShowHeightPercent of the texture, enables the gyroscope and
 * records its attitude. Each Update compares the attitude with the recorded one. On a change of at
 * least 0.005 in x or y, it shifts the window along the axis that changed more, then records the
 * new attitude.
 */
using UnityEngine;

namespace ValsaTor
{
    public class UIGyro : MonoBehaviour, IWrap
    {
        [Range(0.0f, 1.0f), Header("展示宽度百分比")]
        public float ShowWidthPercent = 0.6f;
        [Range(0.0f, 1.0f), Header("展示高度百分比")]
        public float ShowHeightPercent = 0.6f;
        [Range(0.0f, 1.0f), Header("变化速率 大-->小")]
        public float border = 0.15f;
        private Gyroscope gyro;
        public UITexture texture;
        private float gyro_x;
        private float gyro_y;
        private float gyro_z;
        private float gyro_w;
        private float defaultX;
        private float defaultY;
        private void Start()
        {
            Inital();
        }
        private void Inital()
        {
            if (!texture)
                return;
            // Centres the window: a width of 0.6 leaves 0.4 spare, so the window starts at 0.2.
            defaultX = (1f - ShowWidthPercent) / 2f;
            defaultY = (1f - ShowHeightPercent) / 2f;
            texture.uvRect = new Rect(defaultX, defaultY, ShowWidthPercent, ShowHeightPercent);
            gyro = Input.gyro;
            print(" Input.isGyroAvailable :" + SystemInfo.supportsGyroscope.ToString());
            //open
            gyro.enabled = true;
            ResetGyro();
        }
        private void ResetGyro()
        {
            if (gyro == null)
                return;
            gyro_x = gyro.attitude.x;
            gyro_y = gyro.attitude.y;
            gyro_z = gyro.attitude.z;
            gyro_w = gyro.attitude.w;
        }

        private void Update()
        {
            CheckGyro();
        }

        private void CheckGyro()
        {
            if (gyro == null || !texture)
                return;
            float _absX = Mathf.Abs(gyro.attitude.x - gyro_x);
            float _absY = Mathf.Abs(gyro.attitude.y - gyro_y);
            if (_absX >= 0.005f || _absY >= 0.005f)
            {
                gyro_x = gyro.attitude.x - gyro_x;
                gyro_y = gyro.attitude.y - gyro_y;
                gyro_z = gyro.attitude.z;
                gyro_w = gyro.attitude.w;
                float _offsetX = 0f;
                float _offsetY = 0f;
                if (_absX > _absY)
                {
                    // The offset is the change divided by border, times the starting margin,
                    // flipped when z is positive. A 0.03 change with border 0.15 and margin 0.2
                    // moves the window by 0.04, so a smaller border moves it further.
                    float _percent = gyro_x / border;
                    _offsetX = defaultX * _percent * (gyro_z > 0 ? -1 : 1);
                }
                else
                {
                    float _percent = gyro_y / border;
                    _offsetY = defaultY * _percent * (gyro_z > 0 ? -1 : 1);
                }
                ResetGyro();
                // When w is below -0.5 the two offsets swap: x takes the y offset and y takes
                // minus the x offset.
                if (gyro_w < 0f && gyro_w < -0.5f)
                {
                    float temp = _offsetX;
                    _offsetX = _offsetY;
                    _offsetY = -temp;
                }
                SetUVRect(_offsetX, _offsetY);
            }
        }
        private void SetUVRect(float _x, float _y)
        {
            if (!texture)
                return;
            float _valueX = texture.uvRect.x + _x;
            float _valueY = texture.uvRect.y + _y;
            // Keeps the window inside the texture: its corner stays between 0 and 1 minus its
            // size, which is 0 to 0.4 for a 0.6 window.
            _valueX = _valueX > (1f - ShowWidthPercent) ? (1f - ShowWidthPercent) : _valueX;
            _valueX = _valueX < 0 ? 0 : _valueX;
            _valueY = _valueY > (1f - ShowHeightPercent) ? (1f - ShowHeightPercent) : _valueY;
            _valueY = _valueY < 0 ? 0 : _valueY;
            texture.uvRect = new Rect(_valueX, _valueY, ShowWidthPercent, ShowHeightPercent);
        }
    }
}
