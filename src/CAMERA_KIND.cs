/*
 * Enum with two camera kinds: ground map as 0, character map as 1.
 */
using UnityEngine;

enum CAMERA_KIND
{
    GROUND_MAP = 0,
    CHARACTER_MAP = 1,
}
