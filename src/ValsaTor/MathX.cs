/*
 * Static math helpers for Unity vectors: a character-weighted string length, distances, angle
 * normalization and direction angles, range tests, exact vector equality, per-axis smoothing, and
 * random or offset points around a position.
 */
namespace ValsaTor
{
    using System;
    using System.Text;
    using UnityEngine;

    public static class MathX
    {
        #region UTF8
        
        /// <summary>
        /// Counts 1 for each char whose UTF-8 form is at most 2 bytes and 2 for each longer one. So
        /// "a中" gives 1 + 2 = 3, while its UTF-8 size is 4 bytes. A lone surrogate encodes as the
        /// 3-byte replacement character, so a character outside the BMP counts 4.
        /// </summary>
        public static int GetStringByteLenUtf8(string param)
        {
            int len = 0;
            if (!string.IsNullOrEmpty(param))
            {
                foreach (char c in param)
                {
                    if (Encoding.UTF8.GetBytes(c.ToString()).Length > 2)
                    {
                        len += 2;
                    }
                    else
                    {
                        len += 1;
                    }
                }
            }
            return len;
        }

        #endregion

        #region //与距离有关

        /// <summary>
        /// Gives the same result as Vector3.Distance, computed component by component.
        /// </summary>
        public static float Distance(Vector3 _from, Vector3 _to)
        {
            var dx = _from.x - _to.x;
            var dz = _from.z - _to.z;
            var dy = _from.y - _to.y;
            return Mathf.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Ignores y, giving the distance on the ground plane.
        /// </summary>
        public static float DistanceOfHorizontal(Vector3 _from, Vector3 _to)
        {
            var dx = _from.x - _to.x;
            var dz = _from.z - _to.z;
            return Mathf.Sqrt(dx * dx + dz * dz);
        }

        /// <summary>
        /// The square root of the square is just the absolute y difference, so the result is never
        /// negative.
        /// </summary>
        public static float DistanceOfVertical(Vector3 _from, Vector3 _to)
        {
            var height = _from.y - _to.y;
            return Mathf.Sqrt(height * height);
        }
        
        /// <summary>
        /// Skips the square root, which suits comparisons: compare the result against the square of
        /// the threshold.
        /// </summary>
        public static float DistanceSquare(Vector3 _from, Vector3 _to)
        {
            var dx = _from.x - _to.x;
            var dz = _from.z - _to.z;
            var dy = _from.y - _to.y;
            return dx * dx + dy * dy + dz * dz;
        }

        /// <summary>
        /// 取_to到a方向上距离_to长度为k的点
        /// </summary>
        public static Vector3 InterPoint(Vector3 a, Vector3 _to, float k)
        {
            // When a lies closer to _to than k, a itself is returned. Otherwise the result is k
            // units from _to toward a. Example: with a = (10,0,0), _to at the origin and k = 3,
            // the result is (3,0,0), and with k = 12 it is a.
            if (Vector3.Distance(a, _to) < k)
            {
                return a;
            }
            return ((a - _to).normalized * k + _to);
        }

        #endregion

        #region //欧拉角

        public static float NormalizeAngle(float value)
        {
            // In C#, % keeps the sign of the dividend, so -90 stays -90 here and the next line
            // moves it to 270. 720 becomes 0. The result is in [0, 360).
            value %= 360.0f;
            value = value < 0.0f ? value + 360.0f : value;
            return value;
        }

        /// <summary>
        /// Adds the signed per-axis differences after normalizing, so differences can cancel out.
        /// For example, (10,0,0) against (0,10,0) gives 0. A wrap is not taken the short way: 350
        /// against 10 gives 340.
        /// </summary>
        public static float EulerGap(Vector3 _eularA, Vector3 _eularB)
        {
            _eularA.x = NormalizeAngle(_eularA.x);
            _eularA.y = NormalizeAngle(_eularA.y);
            _eularA.z = NormalizeAngle(_eularA.z);

            _eularB.x = NormalizeAngle(_eularB.x);
            _eularB.y = NormalizeAngle(_eularB.y);
            _eularB.z = NormalizeAngle(_eularB.z);

            Vector3 _gap = _eularA - _eularB;
            return _gap.x + _gap.y + _gap.z;
        }

        public static Vector3 EulerAngle(Vector3 from, Vector3 to)
        {
            return EulerAngle(to - from);
        }

        public static Vector3 EulerAngle(Vector3 forward)
        {
            // A zero direction has no look rotation, so it is mapped to zero angles before
            // LookRotation is called. Otherwise the results are in [0, 360).
            if (forward == Vector3.zero) return Vector3.zero;
            return Quaternion.LookRotation(forward).eulerAngles;
        }

        /// <summary>
        /// 获取两点间角度
        /// </summary>
        public static Vector3 HorizontalEular(Vector3 _from, Vector3 _to)
        {
            // Vector3.Angle is unsigned, so the side of the target gives the sign: +x gives 90 and
            // -x gives -90.
            return new Vector3(0, Mathf.Sign(_to.x - _from.x) * Vector3.Angle(new Vector3(_to.x - _from.x, 0, _to.z - _from.z), Vector3.forward), 0);
        }

        #endregion

        #region //与向量有关计算

        /// <summary>
        /// 两向量的夹角
        /// </summary>
        public static float IncludedAngle(Vector3 _directionA, Vector3 _directionB)
        {
            // Unsigned angle in degrees from 0 to 180, so it does not tell which side one
            // direction is on.
            return Vector3.Angle(_directionA, _directionB);
        }

        /// <summary>
        /// 朝向
        /// </summary>
        public static Vector3 Foward(Vector3 _from, Vector3 _to)
        {
            // Unit direction from _from to _to. When the points coincide, Unity's normalized gives
            // the zero vector.
            return (_to - _from).normalized;
        }
        
        #endregion

        #region //是否在方框范围内

        public static bool CheckInRect(Vector2 _pos, Rect _rect)
        {
            // The comparisons are strict, so points on the edges count as outside. For rect
            // (0,0,10,10), (5,5) is inside and (0,5) is not. A negative width or height makes
            // every test false.
            if (_pos.x > _rect.x && _pos.x < _rect.x + _rect.width && _pos.y > _rect.y &&
                _pos.y < _rect.y + _rect.height)
            {
                return true;
            }
            return false;
        }

        public static bool CheckInCube(Vector3 _pos, Vector3 minDiagonalA, Vector3 maxDiagonalB)
        {
            // Also strict on every face, and minDiagonalA must be smaller than maxDiagonalB on
            // every axis for any point to pass.
            if (_pos.x > minDiagonalA.x && _pos.x < maxDiagonalB.x && _pos.y > minDiagonalA.y && _pos.y < maxDiagonalB.y
                && _pos.z > minDiagonalA.z && _pos.z < maxDiagonalB.z)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region //判断vector是否相等
        
        public static bool VectorEquals(Vector2 a, Vector2 b)
        {
            // Exact float comparison, unlike Unity's vector == operator, which allows a small
            // tolerance, so values that differ only by rounding count as different.
            return (a.x == b.x && a.y == b.y);
        }

        public static bool VectorEquals(Vector3 a, Vector3 b)
        {
            return (a.x == b.x && a.y == b.y && a.z == b.z);
        }

        /// <summary>
        /// 返回scal的平均值
        /// </summary>
        public static float VectorScaleSize(Vector3 scale)
        {
            // Arithmetic mean of the three axes: (1,2,3) gives 2.
            return (scale.x + scale.y + scale.z) / 3.0f;
        }

        #endregion

        #region //平滑

        public static Vector3 SmoothDamp3(Vector3 current, Vector3 target, ref Vector3 vel, float smooth)
        {
            Vector3 result = current;
            // vel carries each axis's velocity between calls, so the caller must pass the same
            // variable every frame. Mathf.SmoothDamp steps by Time.deltaTime.
            result.x = Mathf.SmoothDamp(current.x, target.x, ref vel.x, smooth);
            result.y = Mathf.SmoothDamp(current.y, target.y, ref vel.y, smooth);
            result.z = Mathf.SmoothDamp(current.z, target.z, ref vel.z, smooth);
            return result;
        }

        public static Vector3 SmoothAngleDamp3(Vector3 current, Vector3 target, ref Vector3 vel, float smooth)
        {
            Vector3 result = current;
            // SmoothDampAngle moves each axis the short way around 360, so going from 350 to 10
            // moves forward by 20 degrees rather than back by 340.
            result.x = Mathf.SmoothDampAngle(current.x, target.x, ref vel.x, smooth);
            result.y = Mathf.SmoothDampAngle(current.y, target.y, ref vel.y, smooth);
            result.z = Mathf.SmoothDampAngle(current.z, target.z, ref vel.z, smooth);
            return result;
        }

        #endregion

        /// <summary>
        /// 获取扇形范围内随机位置
        /// </summary>
        /// <param name="position">扇形圆心</param>
        /// <param name="forward">扇形朝向</param>
        /// <param name="rad">扇形角度</param>
        /// <param name="radius">扇形半径</param>
        /// <param name="minRadius">扇形取范围内半径</param>
        public static Vector3 RandPointInRad(Vector3 position, Vector3 forward, float rad, float radius,
            float minRadius)
        {
            // Random.Range for floats includes both ends, so the distance lies in [minRadius,
            // radius].
            float randomRadius = UnityEngine.Random.Range(minRadius, radius);
            float halfRad = rad / 2f;
            // Quaternion.Euler takes degrees, so rad is treated as the full sector angle in
            // degrees, split evenly to each side around world up. For example, rad 90 gives a yaw
            // between -45 and 45.
            Vector3 vectorToRoate = Quaternion.Euler(0, UnityEngine.Random.Range(-halfRad, halfRad), 0) *
                                    forward;
            Vector3 direction = vectorToRoate.normalized; // 射线的方向
            return direction * randomRadius + position;
        }

        /// <summary>
        /// 绕某角度旋转到某朝向
        /// </summary>
        /// <param name="forward">朝向</param>
        /// <param name="euler">旋转角</param>
        public static Vector3 RotateForward(Vector3 forward, Vector3 euler)
        {
            // Normalizes both before and after the rotation, so the result is a unit vector
            // whatever the length of forward.
            return (Quaternion.Euler(euler) * forward.normalized).normalized;
        }

        /// <summary>
        /// 某点到另一点距离为distance的点
        /// </summary>
        public static Vector3 DirectPoint(Vector3 source, Vector3 target, float distance)
        {
            // Unlike InterPoint, this is never clamped, so the point can lie past source. When
            // source equals target, the direction is zero and target is returned.
            return ((source - target).normalized * distance + target);
        }
    }
}
