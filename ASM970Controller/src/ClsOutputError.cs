/*
 * Converts numeric error codes from the device layer into localized message strings for display.
 * outputMPUError looks a code up in the per-instance MPUErrorMes table and falls back to a generic
 * resource message when the code is missing. opeOutputPSAPIError splits a code into a module
 * number and a three-digit detail, picks a resource message by module and detail range, and tags
 * it with a numeric code. It then passes the text to AddTargetDeviceIP, which appends the target
 * IP. The two public methods share only the table, which nothing writes after construction, and
 * they can be called in any order; the second returns null for any code it does not map.
 */
using System;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// エラーメッセージを出力する
    /// </summary>
    class ClsOutputError
    {
        /// <summary>
        /// MPUエラー
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public string outputMPUError(int errorCode)
        {
            // Every path below assigns str, so the method returns either a table entry or the
            // fallback message.
            string str = null;

            // ContainsKey boxes the int argument, and Hashtable compares boxed ints by value, so 3
            // finds key 3. Codes in the gaps between the table's blocks, such as 63, 300 or 514,
            // go to the fallback, as do all negative codes.
            if (MPUErrorMes.ContainsKey(errorCode) == true)
            {
                // Hashtable stores values as object, so each entry is cast back to string.
                str = (string)MPUErrorMes[errorCode];
            }
            else
            {
                // Unlike the table entries, which are read once when the instance is built, the
                // fallback text is read from resources on each call.
                str = Properties.Resources.msg4456;    // 異常
            }
            // The result is never null for a missing key; unknown codes always get the fallback
            // text.
            return str;
        }

        /// <summary>
        /// 操作APIエラー
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public string opeOutputPSAPIError(int errorCode, string targetIP)
        {
            // C# integer division truncates toward zero, so 2319 gives module 2 and -2319 gives
            // -2. The sign check below flips the negative result, so a negative code maps exactly
            // like its positive form. Dividing before negating also keeps the values in range at
            // int.MinValue: -2147483648 gives module 2147483 and detail 648.
            int tmpModule = errorCode / 1000;   // モジュールNo
            // Only the sign is removed here; a module above 5 still reaches the default case and
            // maps to nothing.
            if(0>tmpModule)
            {
                tmpModule = tmpModule * -1;
            }
            // In C# the remainder takes the sign of the dividend, so -2319 % 1000 is -319. After
            // the flip below, the detail is always 0 to 999, which fits the three-digit tag
            // format.
            int tmpDetail = errorCode % 1000;   // 詳細
            if(0>tmpDetail)
            {
                // Example: -3602 gives -3 and -602 before the flips, then module 3 and detail 602,
                // the same message and tag as 3602.
                tmpDetail = tmpDetail * -1;
            }

            // This stays null for any module and detail pair that no branch maps. Null passes
            // through AddTargetDeviceIP unchanged and is what the caller gets back, so callers
            // have to handle it.
            string strError = null;             // エラー文字列

            // モジュールNo毎に判定していく
            switch (tmpModule)
            {
                // カードリーダー制御
                case 2:
                    {
                        // 詳細別に処理
                        if (tmpDetail <= 305)
                        {
                            // Each message gets a tag built from "(1", the module number unpadded,
                            // and the detail padded to three digits with "D3". For example, module
                            // 2 and detail 7 give "(12007)". Details 1 to 91 are set here and then
                            // reach the switch's default, which leaves the text in place. Detail 0
                            // matches no branch and yields null.
                            if( 1 <= tmpDetail && tmpDetail <= 91)
                            {
                                // カードリーダーの制御に失敗しました
                                strError = Properties.Resources.msg4557 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                            }
                            // The switch runs even after the range check above has set a message,
                            // so a case here would replace that message. The listed cases are all
                            // outside 1 to 91, so nothing is overwritten.
                            switch (tmpDetail)
                            {
                                // Details 100 to 103 break while strError is still null, because
                                // the range check above does not cover them. These four details
                                // return null, unlike their neighbours 92 to 99 and 104 to 111.
                                case 100:
                                case 101:
                                case 102:
                                case 103:
                                    break;
                                // These cases extend the 1 to 91 message, so every detail from 1
                                // to 111 except 100 to 103 gives msg4557. For example, 2095 gives
                                // msg4557 followed by "(12095)".
                                case 92:
                                case 93:
                                case 94:
                                case 95:
                                case 96:
                                case 97:
                                case 98:
                                case 99:
                                case 104:
                                case 105:
                                case 106:
                                case 107:
                                case 108:
                                case 109:
                                case 110:
                                case 111:
                                    // カードリーダーの制御に失敗しました
                                    strError = Properties.Resources.msg4557 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                    break;
                                // Details 164 to 167 and 192 each map to their own message. The
                                // gaps between them are left unmapped.
                                case 164:
                                    // カードリーダーの詳細取得に失敗しました
                                    strError = Properties.Resources.msg4558 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                    break;
                                case 165:
                                    // カードリーダーの局番取得に失敗しました
                                    strError = Properties.Resources.msg4559 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                    break;
                                case 166:
                                    // カードリーダーの認証キー取得に失敗しました
                                    strError = Properties.Resources.msg4560 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                    break;
                                case 167:
                                    // カードリーダーの電文取得に失敗しました
                                    strError = Properties.Resources.msg4561 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                    break;
                                case 192:
                                    // カードリーダー温度の詳細が取得できませんでした
                                    strError = Properties.Resources.msg4562 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                    break;
                                // Details 112 to 163, 168 to 191 and 193 to 305 fall through here
                                // and return null.
                                default:
                                    break;
                            }
                        }
                        else if (314 < tmpDetail && tmpDetail != 401 && tmpDetail != 402)
                        {
                            // This branch is reached only for details above 314 other than 401 and
                            // 402. Details 306 to 314, 401 and 402 pass both branch tests and
                            // return null. 333, 345 and 337 are tested before the switch, so they
                            // never reach its default, which would otherwise give them the
                            // catch-all msg4510.
                            if (tmpDetail == 333 || tmpDetail == 345)
                            {
                                // ネットワークへの接続に失敗しました
                                strError = Properties.Resources.msg4511 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                            }
                            else if (tmpDetail == 337)
                            {
                                // カードリーダー最大デバイスの取得に失敗しました
                                strError = Properties.Resources.msg4563 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                            }
                            else
                            {
                                // The explicit cases run before the range tests in default. So
                                // 501, 502 and 515 to 519 keep their own messages even though they
                                // lie inside the 501 to 599 span that default splits into ranges.
                                switch (tmpDetail)
                                {
                                    // 319 and 320 are the only details below 500 with their own
                                    // message in this switch. Other details from 315 to 500, apart
                                    // from 333, 337, 345, 401 and 402, reach the catch-all at the
                                    // end of default.
                                    case 319:
                                        // Cu950が認識できませんでした
                                        strError = Properties.Resources.msg4512 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        break;
                                    case 320:
                                        // Cu950の接続に失敗しました
                                        strError = Properties.Resources.msg4513 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        break;
                                    case 501:
                                        // Cu950の認証実行に失敗しました
                                        strError = Properties.Resources.msg4514 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        break;
                                    case 502:
                                        // Cu950の認証キー書き込みに失敗しました
                                        strError = Properties.Resources.msg4515 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        break;
                                    case 515:
                                        // Cu950に電文を送信できませんでした
                                        strError = Properties.Resources.msg4518 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        break;
                                    // 516 and 518 share one message, and 517 and 519 share
                                    // another, so each pair differs only in the tag. For example,
                                    // 2516 gives "(12516)" and 2518 gives "(12518)".
                                    case 516:
                                    case 518:
                                        // カードリーダー設定に失敗しました
                                        strError = Properties.Resources.msg4521 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        break;
                                    case 517:
                                    case 519:
                                        // カードリーダーの初期化に失敗しました
                                        strError = Properties.Resources.msg4522 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        break;
                                    default:
                                        // The ranges are checked in order: 510 to 512, then 583 to
                                        // 590, then the remaining firmware set. Together with the
                                        // explicit cases, every detail from 501 to 599 is covered.
                                        // Details above 314 outside these, such as 315, 400, 600
                                        // or 999, get msg4510. For example, 2600 gives module 2,
                                        // detail 600, and msg4510 with "(12600)".
                                        if (510 <= tmpDetail && tmpDetail <= 512)
                                        {
                                            // Cu950の情報更新に失敗しました
                                            strError = Properties.Resources.msg4517 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        }
                                        else if (583 <= tmpDetail && tmpDetail <= 590)
                                        {
                                            // カードリーダーが接続されていません
                                            strError = Properties.Resources.msg4520 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        }
                                        else if ((503 <= tmpDetail && tmpDetail <= 509) ||
                                            (513 == tmpDetail || 514 == tmpDetail) ||
                                            (520 <= tmpDetail && tmpDetail <= 582) ||
                                            (591 <= tmpDetail && tmpDetail <= 599))
                                        {
                                            // Cu950のファームウェアの更新に失敗しました
                                            strError = Properties.Resources.msg4516 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        }
                                        else
                                        {
                                            // Cu950の制御に失敗しました
                                            strError = Properties.Resources.msg4510 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";
                                        }
                                        break;
                                }
                            }
                        }
                        // Leaving module 2, strError may still be null for the unmapped details
                        // noted above.
                        break;
                    }

                // ネットワーク通信
                case 3:
                    {
                        // Module 3 maps only the listed details. Anything else, such as 601, 606
                        // to 623, 639 to 704 or 713 and above, reaches default and returns null.
                        switch (tmpDetail)
                        {
                            // 604 assigns nothing, so the result is null and no IP is appended,
                            // the same as for an unmapped code.
                            case 604:
                                {
                                    // 退避処理を行います(静的メッセージコードのみ表示)

                                    break;
                                }
                            case 602:
                                {
                                    // ネットワークへの接続に失敗しました
                                    strError = Properties.Resources.msg4564 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 603:
                                {
                                    // 接続先ホストが見つかりません
                                    strError = Properties.Resources.msg4565 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 605:
                                {
                                    // ネットワーク通信中にエラーが発生しました
                                    strError = Properties.Resources.msg4566 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            // All of 624 to 638 share msg4567, and only the tag tells them apart.
                            // For example, 3630 gives "(13630)".
                            case 624:
                            case 625:
                            case 626:
                            case 627:
                            case 628:
                            case 629:
                            case 630:
                            case 631:
                            case 632:
                            case 633:
                            case 634:
                            case 635:
                            case 636:
                            case 637:
                            case 638:
                                {
                                    // データベース接続に失敗しました
                                    strError = Properties.Resources.msg4567 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            // Details 705 to 712 each select a different resource, msg4568 to
                            // msg4575 in order, so adding a detail here means adding a resource
                            // too.
                            case 705:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4568 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 706:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4569 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 707:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4570 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 708:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4571 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 709:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4572 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 710:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4573 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 711:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4574 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            case 712:
                                {
                                    // 一緒に表示する静的メッセージ
                                    strError = Properties.Resources.msg4575 + "(1" + tmpModule.ToString() + tmpDetail.ToString("D3") + ")";

                                    break;
                                }
                            // Unlisted module 3 details leave strError null.
                            default:
                                {
                                    break;
                                }
                        }
                        break;
                    }

                // 画像生成制御
                case 4:
                    {
                        // Module 4 has no mapping, so every code from 4000 to 4999, or its
                        // negative form, returns null.
                        break;
                    }

                // 機体認証制御
                case 5:
                    {
                        // Module 5 likewise maps nothing and returns null.
                        break;
                    }

                // Modules 0 and 1, meaning all codes from -1999 to 1999, and modules 6 and above
                // return null.
                default:
                    {
                        break;
                    }
            }
            // 対象端末IPの表示処理
            strError = AddTargetDeviceIP(strError, targetIP);

            // When a mapping matched and targetIP is not null, the returned text includes the IP
            // suffix. Otherwise it is the bare message or null.
            return strError;
        }

        /// <summary>
        /// 対象端末IPの表示
        /// </summary>
        /// <param name="retStr">取得済エラーメッセージ</param>
        /// <param name="targetIP">対象端末IP</param>
        /// <returns>エラーメッセージ</returns>
        private string AddTargetDeviceIP(string retStr, string targetIP)
        {
            // The try covers the whole body, and any exception is caught. retStr is reassigned
            // only after the concatenation finishes, so on an exception the message goes back as
            // it was passed in, without the IP.
            try
            {
                // A null or empty message is returned as-is. An unmapped code therefore stays null
                // rather than becoming a string holding only the IP label.
                if (string.IsNullOrEmpty(retStr))
                {
                    // 取得済エラーメッセージがNULLの場合は未エラー。エラーではないので空を返却。
                    return retStr;
                }

                // Only a null IP is skipped. An empty string still appends the label followed by
                // "=" and nothing after it.
                if (targetIP != null)
                {
                    // The result has the form message plus tag, a space, the msg4576 label, "=",
                    // and the IP. For example: msg4512 text, then "(12319) ", then the label, "=",
                    // and the IP. There is no space between the message and the tag, because the
                    // tag was appended directly in opeOutputPSAPIError.
                    retStr = retStr + " " + Properties.Resources.msg4576 + "=" + targetIP;
                }
            }
            catch (Exception)
            {
            }

            // This returns either the original message or the message with the IP suffix, never a
            // newly created null.
            return retStr;
        }

 #region "MPUエラー"

        /// <summary>
        /// This instance field is built when the object is constructed, so each value is read from
        /// resources once per instance. Changing the UI culture after construction does not change
        /// these entries, while the fallback and opeOutputPSAPIError read resources on each call.
        /// Keys run in blocks: 0 to 62, 256 to 273, 512 to 513, 515 to 517, 768 to 774 and 1025 to
        /// 1086. Key 0 has an entry, so code 0 returns a message rather than the fallback. Only
        /// outputMPUError reads the table, and keys must be boxed int to match its lookups.
        /// </summary>
        System.Collections.Hashtable MPUErrorMes = new System.Collections.Hashtable
        {
            {   0,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4301}, // 正常
            {   1,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4302}, // センサハードウェアエラー
            {   2,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4303}, // レンジオーバー
            {   3,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4304}, // 照合失敗
            {   4,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4305}, // Export SDK。レコードファイルのファイル形式誤り
            {   5,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4306}, // Export SDK。開くことができない/そのようなファイル／ディレクトリはない/フォルダパス誤り
            {   6,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4307}, // Export SDK。レコードファイルの拡張子誤り
            {   7,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4308}, // Export SDK。設定ファイルのアクセスエラー
            {   8,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4309}, // Export SDK。レコードファイルのアクセスエラー
            {   9,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4310}, // Export SDK。不正の名前/NCMVXX形式以外／FRM.NCMの以外ファイル名
            {  10,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4311}, // Export SDK。ウィルス検知しました
            {  11,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4312}, // Export SDK。照合開始のポート（10030）よりデータ転送コマンド受信後、一定時間（3秒）以内に、
                                                                   // MPU アプリケーションの受信コマンドが、待ち受け状態でない場合
            {  12,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4313}, // Export SDK。信号数指定エラー
            {  13,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4314}, // Export SDK。転送要求コマンドの指定エラー
            {  14,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4315}, // Export SDK。ロジックエラー
            {  15,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4316}, // Export SDK。既存の認証キー
            {  16,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4317}, // Export SDK。記録媒体が存在しない（SSD もしくは SSD コネクタが存在しないため）
            {  17,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4318}, // Export SDK。ロジックエラー（起動時、メモリが確保できておらず起動失敗した場合）
            {  18,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4319}, // Export SDK。記録媒体が存在しない（フォルダのアクセスエラー／ SSD コネクタが存在しないため）
            {  19,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4320}, // Export SDK。接続 NG（接続誤り／切断済み／記録媒体なし）
            {  20,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4321}, // Export SDK。レコードファイルのアクセスエラー／記録媒体が存在しない
            {  21,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4322}, // Export SDK。切断誤り（リクエストを受付けていない状態で、切断が指示された場合など）
            {  22,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4323}, // Export SDK。変換誤り（文字の変換に失敗した場合など）
            {  23,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4324}, // Export SDK。ユーザ ID／パスワード エラー
            {  24,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4325}, // Export SDK。存在しないユーザ ID が指定
            {  25,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4326}, // Export SDK。異常応答（開始確認結果で、総数が 0 だった場合など）
            {  26,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4327}, // Export SDK。無効な ID 情報（FF もしくはオール 0）
            {  27,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4328}, // Export SDK。不正なレコードファイル形式
            {  28,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4329}, // PCの照合キーと本体に登録されている照合キーが異なる
            {  29,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4330}, // パスワードが正しくない
            {  30,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4331}, // 所有者を変更できない状態
            {  31,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4332}, // 管理者の照合キーが登録されていない
            {  32,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4333}, // No-Touch データが登録されていない
            {  33,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4334}, // データが1件も登録されていない
            {  34,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4335}, // 同じ arrLinkCode を持った利用者データ(Server ライブラリ専用)
            {  35,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4336}, // 登録している No-Touch データの件数が閾値を越えた
            {  36,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4337}, // FQDN 名を渡したが、設定できない事を示す(Server ライブラリ専用)
            {  37,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4338}, // ネットワークエラー(Server ライブラリ専用)
            {  38,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4339}, // サーバライブラリが未初期化状態(Server ライブラリ専用)
            {  39,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4340}, // ライセンスによる制限エラー(Server ライブラリ専用)
            {  40,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4341}, // ライセンスの有効期限によるエラー(Server ライブラリ専用)
            {  41,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4342}, // EFT ファイルの中のユニット間共通鍵登録に失敗した。
            {  42,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4343}, // EFT ファイルの中の起動回数のインクリメントに失敗した。
            {  43,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4344}, // EFT ファイルの中の起動回数の初期化に失敗した。
            {  44,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4345}, // EFT ファイルの中の PC 登録に失敗した。
            {  45,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4346}, // EFT ファイルの中のファームウェアバージョンの不一致
            {  46,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4347}, // そのユニット間共通鍵は既に存在している
            {  47,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4348}, // 管理者認証済みにてユニット間共通鍵設定を行っていない
            {  48,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4349}, // ライセンス情報よりも旧バージョンのセンサー制御デバイスへ認証キーを書き込もうとする
            {  49,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4350}, // V7-A-02 要求機能がライセンス情報変更許可設定が不許可状態で呼び出されている
            {  50,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4351}, // V7-A-04 ライセンス情報が既に登録されている状態で要求機能が呼び出されている
            {  51,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4352},
            {  52,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4353},
            {  53,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4354},
            {  54,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4355},
            {  55,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4356},
            {  56,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4357},
            {  57,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4358},
            {  58,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4359},
            {  59,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4360},
            {  60,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4361},
            {  61,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4362},
            {  62,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4363},
            { 256,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4364},
            { 257,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4365},
            { 258,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4366},
            { 259,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4367},
            { 260,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4368},
            { 261,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4369},
            { 262,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4370},
            { 263,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4371},
            { 264,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4372},
            { 265,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4373},
            { 266,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4374},
            { 267,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4375},
            { 268,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4376},
            { 269,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4377},
            { 270,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4378},
            { 271,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4379},
            { 272,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4380},
            { 273,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4381}, // 初回登録指紋イメージ採取準備完了
            { 512,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4382}, // Export SDK。ネットワーク接続に失敗した場合(IP アドレスの誤り／ポート番号の誤り/タイムアウトなど)
            { 513,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4383}, // Export SDK。Send/Recv エラー（指定のポート番号よりデータの送受信に失敗した場合）
            { 515,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4384}, // Export SDK。サーバ接続エラー／接続確認通信エラー
            { 516,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4385}, // Export SDK。切断エラー（接続中にもかかわらず、切断することに失敗した場合）
            { 517,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4386}, // Export SDK。切断エラー（切断動作時、サーバが切断に失敗したにもかかわらず、
                                                                   // 無理やり切断を行った場合など／サーバライブラリ側からの退避切断を実施した場合）
            { 768,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4387}, // 無効なアドレス
            { 769,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4388}, // フラッシュメモリアクセス・エラー
            { 770,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4389}, // フラッシュメモリ消去エラー
            { 771,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4390}, // フラッシュメモリ転送エラー
            { 772,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4391}, // システムエラー
            { 773,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4392}, // バージョンが古い
            { 774,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4393}, // ファームウェアの更新に失敗しました
            {1025,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4394}, // PSAPI_ERR_NCM_PARAM
            {1026,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4395}, // PSAPI_ERR_NCM_ACCESS_DENIED
            {1027,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4396}, // PSAPI_ERR_NCM_CANCEL
            {1028,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4397}, // PSAPI_ERR_NCM_LOAD_CERT_FROM_FILE_OPENSSL
            {1029,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4398}, // PSAPI_ERR_NCM_CONNECTION
            {1030,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4399}, // PSAPI_ERR_NCM_FILE_ACCESS
            {1031,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4400}, // PSAPI_ERR_NCM_LOGIN_FAILED
            {1032,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4401}, // PSAPI_ERR_NCM_USER_ID
            {1033,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4402}, // PSAPI_ERR_NCM_USER_PSWD
            {1034,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4403}, // PSAPI_ERR_NCM_PERMISSION
            {1035,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4404}, // PSAPI_ERR_NCM_POWER_OFF
            {1036,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4405}, // PSAPI_ERR_NCM_CANT_DELETE
            {1037,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4406}, // PSAPI_ERR_NCM_CANT_UPDATE
            {1038,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4407}, // PSAPI_ERR_NCM_TRANSACTION
            {1039,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4408}, // PSAPI_ERR_NCM_FORMAT
            {1040,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4409}, // PSAPI_ERR_NCM_DB_CONNECTION
            {1041,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4410}, // PSAPI_ERR_NCM_SAME_FILE_EXISTS
            {1042,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4411}, // PSAPI_ERR_NCM_USER_COUNT_OVER
            {1043,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4412}, // PSAPI_ERR_NCM_MSG
            {1044,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4413}, // PSAPI_ERR_NCM_ACCESS_DENIED_FRM
            {1045,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4414}, // PSAPI_ERR_NCM_VERIFY_REGISTERED_KEY
            {1046,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4415}, // PSAPI_ERR_NCM_PREVIOUS_VERIFY_FAILED
            {1047,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4416}, // PSAPI_ERR_SEND
            {1048,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4417}, // PSAPI_ERR_RECV_SIZE_OVER
            {1049,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4418}, // PSAPI_ERR_INVALID_RESPONSE
            {1050,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4419}, // PSAPI_ERR_SUCCESS
            {1051,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4420}, // PSAPI_ERR_FID_INIT
            {1052,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4421}, // PSAPI_ERR_FID_REGISTER
            {1053,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4422}, // PSAPI_ERR_FID_VERIFY
            {1054,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4423}, // PSAPI_ERR_FID_CLEAR
            {1055,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4424}, // PSAPI_ERR_FID_FLOW_CONTROL
            {1056,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4425}, // PSAPI_ERR_VALIDATION_INPROC
            {1057,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4426}, // PSAPI_ERR_NCM_HOST_NO_EXIST
            {1058,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4427}, // PSAPI_ERR_NCM_COM_INTER_UNIT_NO_EXIST
            {1059,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4428}, // PSAPI_ERR_FID_REG_COM_INTER_UNIT_KEY
            {1060,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4429}, // PSAPI_ERR_FID_INCREASE_STARTUP
            {1061,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4430}, // PSAPI_ERR_FID_INIT_STARTUP
            {1062,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4431}, // PSAPI_ERR_FID_REG_HOST
            {1063,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4432}, // PSAPI_ERR_FID_FW_VERION
            {1064,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4433}, // PSAPI_ERR_FID_REG_COM_INTER_UNIT_KEY_SAME
            {1065,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4434}, // PSAPI_ERR_NCM_COM_INTER_UNIT_NO_ADMIN
            {1066,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4435}, // PSAPI_ERR_DIFFERENT_DEVICE
            {1067,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4436}, // PSAPI_ERR_FUNCTION_LIMITEDD
            {1068,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4437}, // PSAPI_ERR_LIMITATION_OF_LICENSE_INFORMATION
            {1069,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4438}, // PSAPI_ERR_INVALID_LIMITATION_OF_LICENSE
            {1070,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4439}, // PSAPI_ERR_NOT_FOUND_LICENSE
            {1071,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4440}, // PSAPI_ERR_MISMATCH_PAIRING_NUMBER
            {1072,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4441}, // PSAPI_ERR_FORMAT_LICENSE
            {1073,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4442}, // PSAPI_ERR_INSUFFICIENT_NUMBER_OF_AVAILABLE_USE_FOR_SERIAL
            {1074,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4443}, // PSAPI_ERR_RESOLVE_COMMAND_DEVICE_INFO_OBTAIN
            {1075,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4444}, // PSAPI_ERR_NOT_FOUND_VENDOR_ID
            {1076,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4445}, // PSAPI_ERR_NOT_FOUND_PAIRING_CODE
            {1077,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4446}, // PSAPI_ERR_HOST_CONNECT
            {1078,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4447}, // PSAPI_ERR_RECV
            {1079,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4448}, // PSAPI_ERR_DELETE_DBNAME
            {1080,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4449}, // PSAPI_ERR_NT_MID_NO_CHECK
            {1081,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4450}, // PSAPI_ERR_NO_TABLE
            {1082,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4451}, // PSAPI_ERR_UPDATE_FIRST_FLOW
            {1083,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4452}, // PSAPI_ERR_ID_DBNAME
            {1084,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4453}, // PSAPI_ERR_AUTHENTICATION_INFORMATION
            {1085,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4454}, // PSAPI_ERR_SENSOR_FW_NOT_ALLOWED_USE
            {1086,  CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4455}, // PSAPI_ERR_LICENSE_FORMAT_OLD_SYSTEM_NO_READ
        };
#endregion MPUエラー


    }
}
