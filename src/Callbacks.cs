/*
 * Delegate types that hand one result back to a caller: a success flag, a number, a string, an
 * array, JSON data, scores, a texture or a user.
 */
using UnityEngine;

public delegate void BoolCallback(bool success);
public delegate void DoubleCallback(double response);
public delegate void IntegerArrayCallback(int[] response);
public delegate void IntegerCallback(int response);
public delegate void JSONCallback(JSONObject data);
public delegate void ScoresCallback(FOGScore[] scores);
public delegate void StringArrayCallback(string[] response);
public delegate void StringCallback(string response);
public delegate void TextureCallback(Texture2D texture);
public delegate void UserCallback(FOGUser user);
